// Stand-in for the ad server ads.example: serves the ads and their pictures in the --ads folder.

WebApplication app = WebApplication.Create(args);
string ads = Path.GetFullPath(app.Configuration["ads"]);

IResult Serve(string file)
{
    string path = Path.Combine(ads, file);
    return File.Exists(path) ? Results.File(path) : Results.NotFound();
}

app.MapGet("/", (string game, string platform) => Serve(game + "-" + platform + ".json"));
app.MapGet("/upload/reklamlar/{file}", (string file) => Serve(file));
app.Run();
