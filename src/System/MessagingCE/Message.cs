/*
 * A queue message buffer that holds a one-byte progress value and a payload. MessageBytes is the
 * progress byte followed by the payload, and MsgContent is the payload alone. The four-argument
 * constructor builds the combined array from the parts, and the MessageBytes setter splits a
 * combined array back into them.
 */
using System;

namespace System.MessagingCE
{
    class Message
    {
        private byte[] m_Bytes;
        private byte[] m_MsgContentBytes;
        private byte m_ProgValBytes;
		private bool m_bAlert;

        public Message() : this(null, false)
        {
        }
        public Message(byte[] bytes) : this(bytes, false)
        {
        }
        public Message(byte[] bytes, bool isAlert) : this(-1, bytes, isAlert)
        {
        }
        public Message(int nPersent, byte[] bytes, bool isAlert)
        {
            m_MsgContentBytes = bytes;
            // The int is truncated to a byte, so the default of -1 becomes 255, and ProgressVal
            // then reports 255.
            m_ProgValBytes = (byte)nPersent;
            if (bytes == null)
            {
                // With no payload, MsgContent is null as well.
                m_Bytes = null;
            }
            else
            {
                int len = bytes.Length;
                // Example: the 6-byte payload "status" produces a 7-byte array with the progress
                // byte at index 0.
                m_Bytes = new byte[len + 1];
                Buffer.BlockCopy(m_MsgContentBytes, 0, m_Bytes, 1, len);
                m_Bytes[0] = m_ProgValBytes;
            }
            m_bAlert = isAlert;
        }

        /// <summary>
        /// 正常為false，當為true是一個alert message，訊息來源check時會忽略狀態轉換的檢查。
        /// </summary>
        public bool IsAlert
        {
            get { return m_bAlert; }
            set { m_bAlert = value; }
        }
        public virtual byte[] MessageBytes
        {
            get { return m_Bytes; }
            set
            {
                // Needs a non-null array of at least one byte. The array itself is stored, and the
                // payload is copied out of it.
                m_Bytes = value;                
                m_ProgValBytes = m_Bytes[0];
                int len = m_Bytes.Length - 1;
                m_MsgContentBytes = new byte[len];
                Buffer.BlockCopy(m_Bytes, 1, m_MsgContentBytes, 0, len);
            }
        }

        public byte[] MsgContent
        {
            get { return m_MsgContentBytes; }
        }
        public int ProgressVal
        {
            get { return m_ProgValBytes; }
        }

    }
    
}
