/*
 * Checks the main menu's score upload and score list buttons against a local score server or a
 * closed port. Each upload test points http_proxy at a loopback port only while its body runs. It
 * asserts on the request text the upload prints and on the alert window the menu then draws.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class ScoreTests
{
	static void WithProxy(int port, Action test)
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		try
		{
			test();
		}
		finally
		{
			// Runs even when the body throws, so the proxy does not leak into later tests.
			Environment.SetEnvironmentVariable("http_proxy", null);
		}
	}

	static string Upload()
	{
		// Uploading needs a saved best score; without one nothing is sent.
		Play.Start("MainMenu", ("XSPSPBESTSCORE", 150));
		return Play.Run("wait 31", "click 300 900", "type \\b\\b\\b\\b\\b\\b\\b\\b\\bAl", "click 472 888");
	}

	[Fact]
	public void UploadSendsNameScoreAndChecksumAndShowsTheAnswerUntilOk()
	{
		// Port 0 lets the system pick a free port.
		TcpListener server = ScoreServer.Start(0);
		WithProxy(((IPEndPoint)server.LocalEndpoint).Port, () =>
		{
			// The expected checksum is (65 + 0 + 108 + 1) * 150 = 26100.
			Assert.Contains("MyScore=150&MyScoreEncrypted=" + ('A' + 0 + 'l' + 1) * 150 + "&UserName=Al&OS=3", Upload());
			Assert.Contains(("Al", 150), ScoreServer.scores);
			var menu = Play.Get<MainMenu>("MainMenu");
			Assert.True(menu.textureUIHighScoreUploadbRotateUpload);
			string screen = Play.Run("wait 1", "screen");
			Assert.Contains("GUI Window", screen);
			Assert.Contains("Label \"Al 150 rank ", screen);
			// One step on, the answer window is up and the spinning upload texture is hidden.
			Assert.False(menu.goTextureactive || menu.textureUIHighScoreUploadbRotateUpload);
			// Clicking OK closes the window and brings the textures back.
			Play.Run("click 270 576", "wait 1");
			Assert.True(menu.goTextureactive && menu.textureUIHighScoreUploadactive);
			Assert.DoesNotContain("GUI Window", Play.Run("screen"));
		});
		server.Stop();
	}

	[Fact]
	public void UploadShowsTheErrorWhenNoServerAnswers()
	{
		var closed = new TcpListener(IPAddress.Loopback, 0);
		// Starting and stopping a listener yields a port with nothing listening, so the upload is
		// refused.
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		WithProxy(port, () =>
		{
			Upload();
			Assert.Contains("Label \"Connection refused", Play.Run("wait 1", "screen"));
		});
	}

	[Fact]
	public void UploadDoesNothingWithoutABestScore()
	{
		Play.Start("MainMenu");
		Assert.DoesNotContain("request", Play.Run("wait 31", "click 472 888", "wait 1"));
		Assert.False(Play.Get<MainMenu>("MainMenu").doWindowAlert);
	}

	[Fact]
	public void DisplayOpensTheScoreListPage()
	{
		Play.Start("MainMenu", ("XSPSPSCORE", 100));
		Assert.Contains("open URL http://scores.example/DS.php?GameName=XSP", Play.Run("wait 31", "click 472 768"));
	}
}
