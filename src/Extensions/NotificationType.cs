/*
 * Four string constants naming notification kinds: error, warning, success and info.
 */
namespace DalvaLio.Extensions
{
    public static class NotificationType
    {
        public const string ERROR = "Error";
        public const string WARNING = "Warning";
        public const string SUCCESS = "Success";
        public const string INFO = "Info";
    }
}
