using Components;

var builder = WebApplication.CreateBuilder(args);
// Binds 127.0.0.1 unless --urls (or ASPNETCORE_URLS) says otherwise.
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
}

// Serves the referenced libraries' wwwroot under _content/NAME/ also outside Development.
builder.WebHost.UseStaticWebAssets();
// An exported image comes back from the browser as one data URL, larger than the default 32 KB message.
builder.Services.AddRazorComponents().AddInteractiveServerComponents().AddHubOptions(options => options.MaximumReceiveMessageSize = 10 * 1024 * 1024);

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
