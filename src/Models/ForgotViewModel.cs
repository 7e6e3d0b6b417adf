/*
 * Carries a UserName and a Password as plain settable strings.
 */
namespace DalvaLio.Models
{
    public class ForgotViewModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
