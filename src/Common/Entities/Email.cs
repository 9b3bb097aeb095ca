/*
 * A locally stored recipient address. EmailService moves these rows to the external API and then
 * deletes them.
 */
namespace Common.Entities;

public class Email
{
    public int Id { get; set; }

    public string EmailAddress { get; set; } = string.Empty;
}
