// Stand-in for the Unity engine (not the engine): what a coroutine can wait on, and WWW as a GET over HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    /// <summary>Waits in scaled time.</summary>
    public sealed class WaitForSeconds : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSeconds(float seconds) { until = Time.now + seconds; }
        public override bool keepWaiting { get { return Time.now < until - 1e-6; } }
    }

    /// <summary>Waits in unscaled time, so it runs on while timeScale is 0.</summary>
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double until;
        public WaitForSecondsRealtime(float seconds) { until = Time.unscaledNow + seconds; }
        public override bool keepWaiting { get { return Time.unscaledNow < until - 1e-6; } }
    }

    /// <summary>Keeps a coroutine waiting until the work it stands for is done.</summary>
    public class AsyncOperation : CustomYieldInstruction
    {
        internal bool isDone;
        public override bool keepWaiting { get { return !isDone; } }
    }

    /// <summary>A GET of its url; error stays null on a success answer.</summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        string body;

        public WWW(string url) { task = Fetch(url); }

        async Task Fetch(string url)
        {
            try
            {
                using (var answer = await http.GetAsync(url))
                {
                    body = await answer.Content.ReadAsStringAsync();
                    if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string text { get { return body ?? ""; } }
        public string error { get; private set; }
        public void Dispose() { }
    }
}
