// Stand-in for the Unity engine: fetches a URL in the background; a coroutine may yield it until done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW
{
    static readonly HttpClient client = new HttpClient();
    readonly Task request;

    public WWW(string url) { request = Fetch(url); }

    public bool isDone { get { return request.IsCompleted; } }

    public string text { get; private set; } = "";

    /// <summary>Null on success, else what went wrong (a bad address, no answer, an error status).</summary>
    public string error { get; private set; }

    async Task Fetch(string url)
    {
        try
        {
            HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
            text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
        }
        catch (Exception e)
        {
            error = e.Message;
        }
    }
}
