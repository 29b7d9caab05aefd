/*
 * Tests the portal readers without reaching the real sites. A static constructor starts a loopback
 * listener and makes it the default web proxy, so each download reaches the serve loop. That loop
 * replies with whatever HTML the shared page field holds when the request arrives. Each check
 * therefore stores its HTML in page before calling LoadWebInfo.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using dordaDex;
using Xunit;

namespace tests
{
    /// <summary>
    /// Each check goes through an HTTP proxy on 127.0.0.1 that answers every request with the
    /// test's own page.
    /// </summary>
    public class portalTests
    {
        static string page = "";
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint once the
        /// listener has started.
        /// </summary>
        static TcpListener server = new TcpListener(IPAddress.Loopback, 0);

        static portalTests()
        {
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            new Thread(serve) { IsBackground = true }.Start();
        }

        static void serve()
        {
            while (true)
            {
                using (TcpClient client = server.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    // Reads and discards request lines up to the blank line that ends the headers;
                    // the request is otherwise ignored, so every address gets the same page.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    // Content-Length counts UTF-8 bytes rather than characters, because the pages
                    // contain multi-byte letters such as "ž" and "č".
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        static programInfo check(string adress, string html, programInfo inf = null)
        {
            // Passing an earlier inf keeps its address and previous count, so the adress argument
            // can then be null.
            if (inf == null) inf = new programInfo { ProgramAdress = adress, DownloadEnabled = true };
            page = html;
            programInfoLogic.LoadWebInfo(inf);
            return inf;
        }

        [Fact]
        public void eachPortalGivesItsCount()
        {
            // Each page holds its count in a different layout: a table cell, text after a label,
            // an "x" suffix, a query parameter, and a cell ending in "&nbsp;x".
            Assert.Equal(11, check("http://gigamania.zive.cz/p", "<tr><th>Počet stažení:</th><td>11</td></tr>").DownloadedCount);
            Assert.Equal(12, check("http://www.stahuj.cz/p", "<p>Staženo: 12</p>").DownloadedCount);
            Assert.Equal(13, check("http://www.sosej.cz/p", "<span class=\"download_info\">13x</span>").DownloadedCount);
            Assert.Equal(14, check("http://www.instaluj.cz/p", "<a href=\"s?compare=14&direct=1\">").DownloadedCount);
            Assert.Equal(15, check("http://www.slunecnice.cz/p", "<tr><th>Staženo:</th><td>15&nbsp;x</td></tr>").DownloadedCount);
        }

        [Fact]
        public void failedChecksKeepTheCount()
        {
            programInfo inf = check("http://www.stahuj.cz/p", "<p>Staženo: 40</p>");
            // A page without a count sets the error state but keeps 40; the later read of 55 gives
            // an increase of 55-40=15, measured from the last successful count.
            check(null, "<p>no count</p>", inf);
            Assert.Equal(programInfo.programInfoState.stateError, inf.Status);
            Assert.Equal(40, inf.DownloadedCount);
            check(null, "<p>Staženo: 55</p>", inf);
            Assert.Equal(programInfo.programInfoState.stateInformationReceived, inf.Status);
            Assert.Equal(15, inf.IncreasedBy);
            // An address that matches no portal reader gives stateUnknownDriver.
            Assert.Equal(programInfo.programInfoState.stateUnknownDriver, check("http://example.org/p", "").Status);
        }

        [Fact]
        public void secondCheckGivesTheIncrease()
        {
            programInfo inf = check("http://www.sosej.cz/p", "<span class=\"download_info\">100x</span>");
            // The first read has no earlier count, so the increase is 0; the second gives
            // 130-100=30.
            Assert.Equal(0, inf.IncreasedBy);
            check(null, "<span class=\"download_info\">130x</span>", inf);
            Assert.Equal(30, inf.IncreasedBy);
            Assert.Equal(programInfo.programInfoState.stateInformationReceived, inf.Status);
        }

        [Fact]
        public void startSavesAndReadsBackTheList()
        {
            string file = Path.GetTempFileName();
            // Deleting the temp file makes Main start from a missing list.
            File.Delete(file);
            page = "<p>Staženo: 7</p>";
            program.Main(new[] { file, "Foo", "http://www.stahuj.cz/foo" });
            programInfoList list = new programInfoList();
            programInfoLogic.LoadFromXML(list, file);
            Assert.Equal("Foo", Assert.Single(list).ProgramName);
            Assert.Equal(7, list[0].DownloadedCount);
            File.Delete(file);
            // The list still holds Foo here, so the empty result shows that loading a missing file
            // clears the entries already in the list.
            programInfoLogic.LoadFromXML(list, file);
            Assert.Empty(list);
        }
    }
}
