/*
 * Hosts a Monaco editor page loaded from a folder under the current working directory and moves
 * its text in and out through script calls. After the page's DOM loads and a 500 ms pause, the
 * control is marked ready and any initial text is pushed in; SetText does nothing before then.
 */
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Web;

namespace EditorScythex
{
    public class WebView : WebView2
    {
        /// <summary>
        /// Set only after DOMContentLoaded plus the delay, and checked by SetText.
        /// </summary>
        private bool _ready = false;
        private string message = "";
        public WebView(string script = "")
        {
            Source = new Uri(Directory.GetCurrentDirectory() + "/scriptscontent/monaco-editor-0.34.1/website/index.html");
            CoreWebView2InitializationCompleted += delegate
            {
                CoreWebView2.WebMessageReceived += (obj, e) =>
                {
                    message = e.TryGetWebMessageAsString();
                };
                CoreWebView2.DOMContentLoaded += async delegate
                {
                    await Task.Delay(500);
                    _ready = true;
                    if (script != "")
                    {
                        SetText(script);
                    }
                };
                this.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                this.CoreWebView2.Settings.AreDevToolsEnabled = false;
            };
        }
        public async Task<string> GetText()
        {
            // ExecuteScriptAsync returns the value JSON-encoded, so deserializing strips the
            // surrounding quotes and escapes.
            return JsonConvert.DeserializeObject(await this.ExecuteScriptAsync("editor.getValue()"))?.ToString();
        }

        public void SetText(string text)
        {
            if (_ready)
                this.CoreWebView2.ExecuteScriptAsync("editor.setValue(\"" + HttpUtility.JavaScriptStringEncode(text) + "\")");
        }
    }
}
