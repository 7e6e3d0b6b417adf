/*
 * Approval states numbered from 1; new warning letters are saved as Pending.
 */
using GASDatabase.Database;
using System.ComponentModel.DataAnnotations;
using System.Web;


namespace DalvaLio.Models
{
    public enum Status
    {
        Pending=1,
        Approved=2,
        Cancel=3
    }
}
