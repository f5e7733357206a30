<%@ WebHandler Language="C#" Class="RestrictLogin" %>

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

/// <summary>The picture of the word of the query string (?word=...) that login.aspx asks for after failed tries.</summary>
public class RestrictLogin : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        string word = context.Request.QueryString["word"] ?? "";
        using (Bitmap bitmap = new Bitmap(20 + 14 * word.Length, 36))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        using (Font font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold | FontStyle.Italic))
        using (MemoryStream stream = new MemoryStream())
        {
            graphics.Clear(Color.White);
            Random random = new Random();
            for (int i = 0; i < 8; i++)
                graphics.DrawLine(Pens.LightGray, random.Next(bitmap.Width), 0, random.Next(bitmap.Width), bitmap.Height);
            graphics.DrawString(word, font, Brushes.DarkBlue, 8, 5);
            bitmap.Save(stream, ImageFormat.Png);
            context.Response.ContentType = "image/png";
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            stream.WriteTo(context.Response.OutputStream);
        }
    }

    public bool IsReusable
    {
        get { return true; }
    }
}
