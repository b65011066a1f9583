// Stand-in for System.MessagingCE.P2PMessageQueue, Windows CE's named point-to-point message
// queue: a queue is a folder under the temp folder (P2PMessageQueue/<name>/) and a message is a
// file holding its MessageBytes, written whole and taken oldest first.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.MessagingCE
{
    class P2PMessageQueue
    {
        private static int s_nCount;
        private readonly string m_szDir;

        public P2PMessageQueue(bool bReadAccess, string szName)
        {
            m_szDir = Path.Combine(Path.Combine(Path.GetTempPath(), "P2PMessageQueue"), szName);
            Directory.CreateDirectory(m_szDir);
        }

        public ReadWriteResult Send(Message msg)
        {
            string szFile = Path.Combine(m_szDir, DateTime.UtcNow.Ticks.ToString("D20") + "-"
                + Process.GetCurrentProcess().Id + "-" + Interlocked.Increment(ref s_nCount).ToString("D6"));
            File.WriteAllBytes(szFile + ".tmp", msg.MessageBytes);
            File.Move(szFile + ".tmp", szFile + ".msg");
            return ReadWriteResult.OK;
        }

        /// <summary>
        /// Takes the oldest message into msg, waiting up to nTimeoutMs for one.
        /// </summary>
        public ReadWriteResult Receive(Message msg, int nTimeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                string[] files = Directory.GetFiles(m_szDir, "*.msg");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string szFile in files)
                {
                    try
                    {
                        byte[] bytes = File.ReadAllBytes(szFile);
                        File.Delete(szFile);
                        msg.MessageBytes = bytes;
                        return ReadWriteResult.OK;
                    }
                    catch (IOException)
                    {
                        // Another reader took it first.
                    }
                }
                if (watch.ElapsedMilliseconds >= nTimeoutMs) return ReadWriteResult.Timeout;
                Thread.Sleep(50);
            }
        }
    }
}
