using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using torratra.SymezoClass;
using Xunit;

public class CheckerTests : IDisposable
{
    private const String answerFile = "answer.txt";
    private Process server;

    public CheckerTests()
    {
        server = Process.Start(new ProcessStartInfo("python3", new[] { "../../../../stubs/update_server.py", "0", answerFile }) { RedirectStandardOutput = true });
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(server.StandardOutput.ReadLine()));
    }

    public void Dispose()
    {
        server.Kill();
    }

    [Fact]
    public void checkUpdateIsFalseOnlyBelowLatestVersion()
    {
        File.WriteAllText(answerFile, "20");
        Assert.False(new Checker().checkUpdate(15));
        Assert.True(new Checker().checkUpdate(20));
    }

    [Fact]
    public void latestVersionAndUrlAreCutFromAnswer()
    {
        File.WriteAllText(answerFile, "20|http://updates.example/app20.zip");
        Checker checker = new Checker();
        Assert.Equal("20", checker.getLatestVersion());
        Assert.Equal("http://updates.example/app20.zip", checker.getLatestUrl());
        File.WriteAllText(answerFile, "20");
        Assert.Null(checker.getLatestUrl());
    }

    [Fact]
    public void checkNetIsFalseOnEmptyAnswer()
    {
        File.WriteAllText(answerFile, "20");
        Checker checker = new Checker();
        Assert.True(checker.checkNet());
        File.WriteAllText(answerFile, "");
        Assert.False(checker.checkNet());
        Assert.Null(checker.getServerMsg());
    }
}
