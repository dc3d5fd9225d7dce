/*
 * Contact form model in which name, a well-formed email address and message are required, and
 * phone is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace sybedex.com.Models
{
    public class MailModel
    {
        [Required]
        public string Name { get; set; }
        [Required, EmailAddress]
        public string EmailAddress { get; set; }
        public string Phone { get; set; }
        [Required]
        public string Message { get; set; }
    }
}
