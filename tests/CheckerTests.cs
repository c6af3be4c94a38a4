/*
 * Runs Checker against a Python stub server that xUnit starts anew for each test and kills
 * afterward; each test writes the stub's reply into answer.txt before it builds a Checker.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using torratra.SymezoClass;
using Xunit;

public class CheckerTests : IDisposable
{
    const String answerFile = "answer.txt";
    Process server;

    public CheckerTests()
    {
        server = Process.Start(new ProcessStartInfo("python3", new[] { "../../../../stubs/update_server.py", "0", answerFile }) { RedirectStandardOutput = true });
        // The stub is started with 0 and prints its port first; making it the default proxy sends
        // Checker's web requests to the stub.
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
        Assert.Equal("20", new Checker().getLatestVersion());
        Assert.Equal("http://updates.example/app20.zip", new Checker().getLatestUrl());
        File.WriteAllText(answerFile, "20");
        // A reply with no '|' part yields no URL.
        Assert.Null(new Checker().getLatestUrl());
    }

    [Fact]
    public void checkNetIsFalseOnEmptyOrNoAnswer()
    {
        File.WriteAllText(answerFile, "20");
        Assert.True(new Checker().checkNet());
        File.WriteAllText(answerFile, "");
        Assert.False(new Checker().checkNet());
        Assert.Null(new Checker().getServerMsg());
        // Stopping the stub covers the case of no answer at all.
        server.Kill();
        Assert.False(new Checker().checkNet());
    }
}
