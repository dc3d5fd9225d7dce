/*
 * Plain data holder for a contact message: sender email, subject and text.
 */
namespace mivolor.Models
{
    public class ContactUsMessage
    {
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}
