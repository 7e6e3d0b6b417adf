<%@ Application Codebehind="Global.asax.cs" Inherits="DalvaLio.MvcApplication" Language="C#" %>
