using System.Web.Mvc;

namespace DalvaLio.Extensions
{
    public static class ControllerExtensions
    {
        /// <summary>Keeps a message and its type (a NotificationType value) for the next page the layout shows.</summary>
        public static void AddNotification(this Controller controller, string message, string notificationType)
        {
            controller.TempData["NotificationMessage"] = message;
            controller.TempData["NotificationType"] = notificationType;
        }
    }
}
