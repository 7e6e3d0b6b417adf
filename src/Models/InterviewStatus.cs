/*
 * Interview outcomes numbered from 1, so 0 names none.
 */
using GASDatabase.Database;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace DalvaLio.Models
{
    public enum InterviewStatus
    {
        Pending = 1,
        Selected = 2,
        Rejected = 3
    }
}
