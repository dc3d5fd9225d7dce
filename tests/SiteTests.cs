/*
 * Runs integration tests against two sites served locally on fixed ports. A fake SMTP server on
 * port 2525 captures the mail the sites send. Helpers fetch pages, post URL-encoded forms and
 * check that exactly one expected mail arrived. The server is shared, so each test starts by
 * emptying it.
 */
using System;
using System.Net.Http;
using netDumbster.smtp;
using Xunit;
using Form = System.Collections.Generic.Dictionary<string, string>;

public class SiteTests
{
    /// <summary>
    /// Started once per test run; every mail assertion reads from this inbox.
    /// </summary>
    static readonly SimpleSmtpServer Smtp = SimpleSmtpServer.Start(2525);
    static readonly HttpClient Client = new HttpClient();
    const string Mivolor = "http://127.0.0.1:8081/";
    const string Sybedex = "http://127.0.0.1:8082/";

    /// <summary>
    /// xUnit builds a new instance for each test, so this clears mail left by earlier tests.
    /// </summary>
    public SiteTests()
    {
        Smtp.ClearReceivedEmail();
    }

    static string Get(string url)
    {
        // Blocks on the task; GetStringAsync throws on a non-success status.
        return Client.GetStringAsync(url).Result;
    }

    static string Post(string url, Form form)
    {
        // Unlike Get, returns the response body whatever the status code.
        return Client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    static string MivolorContact(string controller, string email)
    {
        // Confirms the controller's Index form posts to its Contact action before posting to it
        // directly.
        Assert.Contains("action=\"/" + controller + "/Contact\"", Get(Mivolor + controller + "/Index"));
        return Post(Mivolor + controller + "/Contact", new Form { { "Email", email }, { "Subject", "Hi" }, { "Message", "Hello" } });
    }

    static string SendEmail(string name, string email, bool withToken)
    {
        // Takes the text after the hidden token input's value prefix, up to the next quote. The
        // default handler keeps the cookie from this GET for the following POST.
        string token = Get(Sybedex + "Home/Contact").Split("__RequestVerificationToken\" type=\"hidden\" value=\"")[1].Split('"')[0];
        return Post(Sybedex + "Home/SendEmail", new Form { { "__RequestVerificationToken", withToken ? token : "" }, { "Name", name }, { "EmailAddress", email }, { "Phone", "1" }, { "Message", "Hello" } });
    }

    static SmtpMessage OneMail(string from, params string[] to)
    {
        SmtpMessage mail = Assert.Single(Smtp.ReceivedEmail);
        Assert.Equal(from, mail.FromAddress.Address);
        // Recipients must match in number and in order.
        Assert.Equal(to, Array.ConvertAll(mail.ToAddresses, a => a.Address));
        return mail;
    }

    [Fact]
    public void MivolorHomePage()
    {
        Assert.Contains("Modify this template", Get(Mivolor));
    }

    [Fact]
    public void MivolorSectionsAndSendMail()
    {
        foreach (string section in new[] { "Main", "About", "Projects", "Peoples", "Links", "SendMail" })
        {
            Assert.Contains(section, Get(Mivolor + "Home/" + section));
        }
    }

    [Fact]
    public void MivolorHomeContactSendsTestMailOnPost()
    {
        Assert.Contains("Contact", Get(Mivolor + "Home/Contact"));
        Assert.Empty(Smtp.ReceivedEmail);
        // An empty form post still produces one mail with a fixed subject.
        Assert.Contains("Contact", Post(Mivolor + "Home/Contact", new Form()));
        Assert.Equal("Test mail from Code", OneMail("contact@site.example", "recipient@mail.example").Subject);
    }

    [Fact]
    public void MivolorSiteContact()
    {
        // The raw body is the action's result; an empty email yields "false".
        Assert.Equal("false", MivolorContact("Site", ""));
        Assert.Empty(Smtp.ReceivedEmail);
        Assert.Equal("true", MivolorContact("Site", "ann@mail.example"));
        SmtpMessage mail = OneMail("contact@site.example", "contact@site.example");
        // The mail goes from and to the site address, and the visitor appears only as Reply-To and
        // after the body.
        Assert.Contains("Reply-To: ann@mail.example", mail.Data);
        Assert.Equal("Hi", mail.Subject);
        Assert.StartsWith("Hello<br/>ann@mail.example", mail.MessageParts[0].BodyData);
    }

    [Fact]
    public void MivolorSlideContact()
    {
        Assert.Equal("false", MivolorContact("Slide", ""));
        Assert.Equal("true", MivolorContact("Slide", "ann@mail.example"));
        // Unlike Site, the visitor is the sender.
        SmtpMessage mail = OneMail("ann@mail.example", "contact@site.example");
        Assert.Equal("Hi", mail.Subject);
        Assert.Equal("Hello", mail.MessageParts[0].BodyData.Trim());
    }

    [Fact]
    public void MivolorBlog()
    {
        Assert.Contains("href=\"/Slide/Blog/1\"", Get(Mivolor + "Slide/Blog"));
        Assert.Contains("First post", Get(Mivolor + "Slide/Blog/1"));
    }

    [Fact]
    public void SybedexPages()
    {
        Get(Sybedex);
        Get(Sybedex + "Home/Home");
        Get(Sybedex + "Site/Index");
        Assert.Contains("Your application description page.", Get(Sybedex + "Home/About"));
        Assert.Contains("Your contact page.", Get(Sybedex + "Home/Contact"));
    }

    [Fact]
    public void SybedexSendEmail()
    {
        // The ampersand checks that the name is HTML-encoded in the body.
        Assert.Equal("Message sent successfully !!", SendEmail("Ann & Co", "ann@mail.example", true));
        SmtpMessage mail = OneMail("website@sybedex.example", "sales@sybedex.example", "support@sybedex.example");
        Assert.Equal("Message from sybedex.com", mail.Subject);
        // Carriage returns are removed so that line breaks compare as plain newlines.
        Assert.Contains("Name: Ann &amp; Co <br/>\nEmail Address: ann@mail.example <br/>\nPhone: 1 <br/>\nMessage: Hello <br/>", mail.MessageParts[0].BodyData.Replace("\r", ""));
    }

    [Fact]
    public void SybedexInvalidInputSendsNothing()
    {
        Assert.Equal("Error while sending email !!", SendEmail("", "ann@mail.example", true));
        // A missing name or an email without "@" fails validation.
        Assert.Equal("Error while sending email !!", SendEmail("Ann", "ann.mail.example", true));
        Assert.Empty(Smtp.ReceivedEmail);
    }

    [Fact]
    public void SybedexPostWithoutTokenIsRefused()
    {
        // Neither result message appears, so the send action did not run.
        Assert.DoesNotContain("!!", SendEmail("Ann", "ann@mail.example", false));
        Assert.Empty(Smtp.ReceivedEmail);
    }
}
