/*
 * Drives the Eagle Eye page through two point-to-point message queues: opening the page sends a
 * request on one queue, and the test plays the station by sending replies on the other. Replies
 * reach the page on a receive thread, so the test pumps the window until the text appears. It then
 * checks that after Back the page takes nothing more off the queue.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.MessagingCE;
using System.Text;
using System.Threading;
using Xunit;

namespace SystemAgent.Tests
{
    public class EagleEyeWindowTests : Window
    {
        /// <summary>
        /// Message queues are kept as .msg files here, with one folder for each queue name, as the
        /// last assert reads.
        /// </summary>
        static readonly string Queues = Path.Combine(Path.GetTempPath(), "P2PMessageQueue");

        /// <summary>
        /// Each call sends one ASCII message on the queue that the page reads replies from.
        /// </summary>
        void StationSays(string text)
        {
            new P2PMessageQueue(false, "StationWrite").Send(new Message(Encoding.ASCII.GetBytes(text)));
        }

        void PumpUntilShown(string text)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls for up to 5 seconds in 20 ms steps; the text only appears once the window
            // handles what the receive thread posted.
            while (!Shown.Contains(text) && watch.ElapsedMilliseconds < 5000)
            {
                Pump();
                Thread.Sleep(20);
            }
            Assert.Contains(text, Shown);
        }

        [Fact]
        public void ThePageShowsTheStationsStateAndPassword_AndBackEndsTheReceiveThread()
        {
            // Clears messages from earlier runs so that the request and the final count only
            // reflect this test.
            foreach (string old in Directory.GetFiles(Queues, "*.msg", SearchOption.AllDirectories)) File.Delete(old);
            Open("(Calleno Eagle Eye)");

            Message request = new Message();
            // Opening the page sends "status"; this waits up to 1000 ms for it.
            Assert.Equal(ReadWriteResult.OK, new P2PMessageQueue(true, "StationRead").Receive(request, 1000));
            Assert.Equal("status", Encoding.ASCII.GetString(request.MsgContent));
            Assert.Contains("C0001234", Shown);

            StationSays("Ready");
            StationSays("4321");
            // The password is sent after the state, so waiting for it also covers "(Ready)".
            PumpUntilShown("4321");
            Assert.Contains("(Ready)", Shown);
            Assert.Equal("關閉(Disable)", NextCaption);

            StationSays("Unready");
            PumpUntilShown("(Unready)");
            Assert.Contains("----", Shown);
            Assert.DoesNotContain("4321", Shown);
            Assert.Equal("開啟(Enable)", NextCaption);

            Back();
            Assert.Equal(EOperation.MAIN, Form.Operation);
            StationSays("Ready");
            // Gives a receive thread that is still running time to take the message, so a single
            // leftover file shows that it has stopped.
            Thread.Sleep(700);
            Assert.Single(Directory.GetFiles(Path.Combine(Queues, "StationWrite"), "*.msg"));
        }
    }
}
