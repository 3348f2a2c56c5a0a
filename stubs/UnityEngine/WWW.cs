// Stand-in for the Unity engine: fetches a URL in the background; a coroutine may yield it until done;
// Dispose releases the answer.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW : IDisposable
{
    static readonly HttpClient client = new HttpClient();
    readonly Task request;
    HttpResponseMessage response;

    public WWW(string url) { request = Fetch(url); }

    public bool isDone { get { return request.IsCompleted; } }

    public string text { get; private set; } = "";

    /// <summary>Null on success, else what went wrong (a bad address, no answer, an error status).</summary>
    public string error { get; private set; }

    public void Dispose() { response?.Dispose(); }

    async Task Fetch(string url)
    {
        try
        {
            response = await client.GetAsync(url).ConfigureAwait(false);
            text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
        }
        catch (Exception e)
        {
            error = e.Message;
        }
    }
}
