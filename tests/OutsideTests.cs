/*
 * Covers the paths that reach outside libraries: the Admob and Advertisement singletons, a real
 * HTTP request answered by a loopback TCP listener, and LitJson's WriteProperty. The server test
 * hooks ServerRequest's static events and removes them in finally, so no handler outlives it.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using admob;
using LitJson;
using LitJson.Extensions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The jobs that run through outside code: ads, the server request and JSON writing.
/// </summary>
public class OutsideTests
{
    [Fact]
    public void AdsStartLoaded_AndATouchOnBuyItemsShowsTheInterstitial()
    {
        TestScene.Reset();
        TestScene.Add<adsss>();
        EngineDriver.RunFrame();
        // One frame after adsss starts, both ad sources report ready.
        Assert.True(Admob.Instance().isInterstitialReady() && Advertisement.IsReady());

        TestScene.InputManager();
        GameObject buyItems = TestScene.Button<BuyItems>(5, 5).gameObject;
        buyItems.layer = 0;
        buyItems.SetActive(true);
        int shown = Admob.Instance().interstitialsShown;
        TestScene.Touch(5, 5);
        Assert.Equal(shown + 1, Admob.Instance().interstitialsShown);
        // Another interstitial must be ready right after the show.
        Assert.True(Admob.Instance().isInterstitialReady());
    }

    [Fact]
    public void ServerRequestTellsListenersWhetherTheAddressAnswered()
    {
        TestScene.Reset();
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        int port = ((IPEndPoint)server.LocalEndpoint).Port;
        Task.Run(() =>
        {
            using TcpClient client = server.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            System.IO.StreamReader request = new System.IO.StreamReader(stream);
            // Reads header lines up to the blank line that ends them, then answers with a minimal
            // 200 response whose body is "ok".
            while (request.ReadLine() is { Length: > 0 }) { }
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
        });
        int received = 0, failed = 0;
        ServerRequest.DataRecived onData = () => received++;
        ServerRequest.DataReciveFailed onFail = () => failed++;
        ServerRequest.OnDataRecived += onData;
        ServerRequest.OnDataFailedToRecive += onFail;
        try
        {
            ServerRequest request = Request("http://localhost:" + port + "/promo", () => received + failed == 1);
            Assert.True(request.HasServerRequestData);
            // Stopping the listener makes the second request to the same port fail, so the failure
            // event fires.
            server.Stop();

            TestScene.Reset();
            Assert.False(Request("http://localhost:" + port + "/promo", () => received + failed == 2).HasServerRequestData);
            Assert.Equal(new[] { 1, 1 }, new[] { received, failed });
        }
        finally
        {
            ServerRequest.OnDataRecived -= onData;
            ServerRequest.OnDataFailedToRecive -= onFail;
            server.Stop();
        }
    }

    static ServerRequest Request(string url, System.Func<bool> answered)
    {
        GameObject go = TestScene.Inactive("ServerRequest");
        ServerRequest request = go.AddComponent<ServerRequest>();
        request.url = url;
        go.SetActive(true);
        // Polls up to 1000 frames with 5 ms sleeps, about five seconds, so the test ends even if
        // no listener fires.
        for (int i = 0; i < 1000 && !answered(); i++)
        {
            EngineDriver.RunFrame();
            System.Threading.Thread.Sleep(5);
        }
        return request;
    }

    [Fact]
    public void WritePropertyWritesEachNameWithItsValue()
    {
        JsonWriter w = new JsonWriter();
        w.WriteObjectStart();
        w.WriteProperty("name", "car");
        w.WriteProperty("price", 3000L);
        w.WriteProperty("owned", true);
        w.WriteProperty("speed", 1.5);
        w.WriteObjectEnd();
        // Written with no spaces; the long and double come out as plain numbers.
        Assert.Equal("{\"name\":\"car\",\"price\":3000,\"owned\":true,\"speed\":1.5}", w.ToString());
    }
}
