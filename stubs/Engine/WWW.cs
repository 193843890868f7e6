// Stand-in for Unity's WWW: an HttpClient request (it follows HTTP_PROXY), done at once.
using System.Text;
using StbImageSharp;

namespace UnityEngine;

public class WWW
{
    public string error, text;
    public Texture2D texture;

    public WWW(string url)
    {
        try
        {
            using HttpClient client = new HttpClient();
            using HttpResponseMessage response = client.GetAsync(url).Result;
            response.EnsureSuccessStatusCode();
            byte[] body = response.Content.ReadAsByteArrayAsync().Result;
            text = Encoding.UTF8.GetString(body);
            ImageResult image = ImageResult.FromMemory(body);
            texture = new Texture2D(image.Width, image.Height);
        }
        catch (Exception e) when (text == null)
        {
            error = e.Message;
        }
        catch (Exception)
        {
            // The body is no picture.
        }
    }
}
