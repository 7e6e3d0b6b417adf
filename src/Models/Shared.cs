using System;
using System.Web;

namespace DalvaLio.Models
{
    public class Shared
    {
        // One generator for every call (Random is not thread-safe, hence the lock).
        private static readonly Random Number = new Random();
        /// <summary>
        /// Next excludes its upper bound, so results run from 1 to 89,999,999. All calls share one Random.
        /// </summary>
        public static int RandomNumber()
        {
            lock (Number) return Number.Next(1, 90000000);
        }
        /// <summary>
        /// Same as RandomNumber but starts at 1000, giving values from 1000 to 89,999,999.
        /// </summary>
        public static int CustomerReference_Number()
        {
            lock (Number) return Number.Next(1000, 90000000);
        }
        /// <summary>
        /// Reads HttpContext.Current, so it is usable only during a web request. Outside one, the
        /// context is null and reading Session throws.
        /// </summary>
        internal static System.Web.SessionState.HttpSessionState Session
        {
            get
            {
                System.Web.HttpContext context = System.Web.HttpContext.Current;
                return context.Session;
            }
        }

        /// <summary>
        /// Returns a new GUID string on every read, so two reads never give the same value.
        /// </summary>
        public static string CreatedBy
        {
            get
            {
                return Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// Local server time, read fresh on every access.
        /// </summary>
        public static DateTime CreatedOn
        {
            get
            {
                return DateTime.Now;
            }
        }

        public static int AccountID
        {
            get
            {
                return 17;
            }
        }




    }
}
