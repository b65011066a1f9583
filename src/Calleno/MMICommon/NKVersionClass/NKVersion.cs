/*
 * Stores a four-part version number and builds its display text once, in the constructor. For
 * example, (2,5,3,1) gives "2.5C (Beta1)" and (2,5,0,0) gives "2.5 ", with a trailing space.
 */
using System;

namespace Calleno.MMICommon.NKVersionClass
{
    public class NKVersion
    {
        private Int32 m_nMajorVer;
        private Int32 m_nMinorVer;
        private Int32 m_nRelVer;
        private Int32 m_nTestVer;
        private String m_szVersion;
        public NKVersion(Int32 nMajorVer, Int32 nMinorVer, Int32 nRelVer, Int32 nTestVer)
        {
            m_nMajorVer = nMajorVer;
            m_nMinorVer = nMinorVer;
            m_nRelVer = nRelVer;
            m_nTestVer = nTestVer;

            // Convert.ToBoolean is true for any non-zero value, so a test number of 0 drops the
            // Beta suffix and a release number of 0 drops the letter.
            bool bBeta = Convert.ToBoolean(m_nTestVer);
            bool bRelease = Convert.ToBoolean(m_nRelVer);
            // Maps release 1 to 'A', 2 to 'B' and 3 to 'C'.
            char cRelease = (char)(m_nRelVer - 1 + 'A');
            string szMajor = m_nMajorVer.ToString();
            string szMinor = m_nMinorVer.ToString();

            string szRelease = (bRelease) ? cRelease.ToString() : "";
            string szBuild = (bBeta) ? ("(Beta" + m_nTestVer.ToString() + ")") : "";
            // The space is added even when there is no beta suffix.
            m_szVersion = szMajor + "." + szMinor + szRelease + " " + szBuild;
        }
        /// <summary>
        /// Major Version
        /// </summary>
        public Int32 Major { get { return m_nMajorVer; } }
        /// <summary>
        /// Minor Version
        /// </summary>
        public Int32 Minor { get { return m_nMinorVer; } }
        /// <summary>
        /// Release Number
        /// </summary>
        public Int32 Release { get { return m_nRelVer; } }
        /// <summary>
        /// Test version
        /// </summary>
        public Int32 Test { get { return m_nTestVer; } }
        /// <summary>
        /// Text Version
        /// </summary>
        public String Text { get { return m_szVersion; } }

    }// class
}// namespace
