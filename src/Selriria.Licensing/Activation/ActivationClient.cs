/*
 * Sends license activation and verification calls to a licensing server as JSON POSTs over an
 * injected HttpClient. ActivateAsync and VerifyAsync each choose a relative path and go through
 * PostJson. PostJson serializes the request with Newtonsoft and posts it, then either deserializes
 * the body into the response record or passes a failing response to ThrowProblem. Relative paths
 * resolve against the client's BaseAddress, so that must be set before any call.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Selriria.Licensing.Hardware;

namespace Selriria.Licensing.Activation
{
    public sealed class ActivationClient
    {
        private readonly HttpClient _http;
        public ActivationClient(HttpClient http) => _http = http;

        public async Task<ActivateResponse> ActivateAsync(ActivateRequest req, CancellationToken ct)
        {
            return await PostJson<ActivateRequest, ActivateResponse>(
                "api/v1/activate", req, ct).ConfigureAwait(false);
        }

        public async Task<VerifyResponse> VerifyAsync(VerifyRequest req, CancellationToken ct)
        {
            return await PostJson<VerifyRequest, VerifyResponse>(
                "api/v1/verify", req, ct).ConfigureAwait(false);
        }

        private async Task<TResp> PostJson<TReq, TResp>(string path, TReq req, CancellationToken ct)
        {
            var body = new StringContent(
                JsonConvert.SerializeObject(req),
                Encoding.UTF8,
                "application/json");
            // The response is disposed in the finally below on both the success and the throwing
            // path, so its content must be fully read inside the try.
            var resp = await _http.PostAsync(path, body, ct).ConfigureAwait(false);
            try
            {
                // ThrowProblem always throws, so on any non-2xx status the deserialization below
                // is never reached.
                if (!resp.IsSuccessStatusCode)
                    await ThrowProblem(resp).ConfigureAwait(false);
                var raw = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<TResp>(raw)!;
            }
            finally
            {
                resp.Dispose();
            }
        }

        private static async Task ThrowProblem(HttpResponseMessage resp)
        {
            var raw = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
            string? title = null;
            // The body may not be JSON or may lack a title; any parse failure is swallowed and
            // title stays null, while the full raw body still goes into the message, e.g. "404 Not
            // Found: <body>".
            try { title = JObject.Parse(raw).Value<string>("title"); } catch { }
            throw new LicensingActivationException((int)resp.StatusCode, title,
                $"{(int)resp.StatusCode} {resp.ReasonPhrase}: {raw}");
        }
    }

    public sealed record ActivateRequest(
        [property: JsonProperty("order_token")]  string OrderToken,
        [property: JsonProperty("fingerprint")]  string Fingerprint,
        [property: JsonProperty("components")]   HardwareComponents Components,
        [property: JsonProperty("machine_name")] string MachineName,
        [property: JsonProperty("product_sku")]  string ProductSku);

    public sealed record ActivateResponse(
        [property: JsonProperty("jwt")]    string Jwt,
        [property: JsonProperty("serial")] string Serial,
        [property: JsonProperty("exp")]    long Exp,
        [property: JsonProperty("prod")]   string ProductSku);

    public sealed record VerifyRequest(
        [property: JsonProperty("serial")]       string Serial,
        [property: JsonProperty("fingerprint")]  string Fingerprint,
        [property: JsonProperty("components")]   HardwareComponents Components);
}
