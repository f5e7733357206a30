using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text.RegularExpressions;

/// <summary>
/// MailProvider: sends a mail as the config's system.net/mailSettings says.
/// </summary>
public class MailProvider
{
	public bool SendMail(string emailTo, string subject, string body)
	{
		try
		{
			using (MailMessage message = new MailMessage())
			using (SmtpClient client = new SmtpClient())
			{
				message.To.Add(emailTo);
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = true;
				// Mono's SmtpClient takes host and from from the config but not deliveryMethod: set it as .NET would
				SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
				if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
				{
					client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
					client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
				}
				client.Send(message);
			}
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public bool IsEmail(string email)
	{
		return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
	}
}
