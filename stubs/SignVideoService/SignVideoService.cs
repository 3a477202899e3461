// Stand-in for the sign-video web service that the app calls at App.BaseUrl: a small server whose
// every answer is computed from data.json and the files in videos/ beside it.
// Start it with: dotnet run --project stubs/SignVideoService -- --urls http://127.0.0.1:5080
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public static class SignVideoService
{
    record Entry(int Id, string Name);

    record Word(int Id, string Name, int VideoId, int CategoryId, int WeekId);

    record Data(Entry[] Categories, Entry[] Weeks, Word[] Words);

    /// <summary>The server, not yet started; args as for any ASP.NET Core program (--urls).</summary>
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var folder = AppContext.BaseDirectory;
        var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(folder, "data.json")), JsonSerializerOptions.Web);

        // Words carry the app's WordView fields: id, name, videoId.
        IResult Words(Func<Word, bool> which) =>
            Results.Ok(data.Words.Where(which).Select(w => new { w.Id, w.Name, w.VideoId }));

        var api = app.MapGroup("/api");
        api.MapGet("/categories", () => data.Categories);
        api.MapGet("/categories/{id:int}/words", (int id) =>
            data.Categories.Any(c => c.Id == id) ? Words(w => w.CategoryId == id) : Results.NotFound());
        api.MapGet("/weeks", () => data.Weeks);
        api.MapGet("/weeks/{id:int}/words", (int id) =>
            data.Weeks.Any(w => w.Id == id) ? Words(w => w.WeekId == id) : Results.NotFound());
        api.MapGet("/words/search", (string q) => Words(w => w.Name.Contains(q, StringComparison.OrdinalIgnoreCase)));
        api.MapGet("/videos/{videoId:int}", (int videoId) =>
        {
            var path = Path.Combine(folder, "videos", videoId + ".mp4");
            return File.Exists(path) ? Results.File(path, "video/mp4") : Results.NotFound();
        });
        return app;
    }

    public static void Main(string[] args) => Create(args).Run();
}
