/*
 * Parses and builds the names of circuit files, keeping the folder, name, optional suffix and year
 * apart. The filename constructor splits a path into those parts, and the static Filename rebuilds
 * it with the year padded to four digits. GetCircuits reads every XML file of a folder this way to
 * list the distinct names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Sarah
{
    /// <summary>
    /// The file of a circuit: "name.suffix.year.xml", or "name.year.xml" without a suffix.
    /// </summary>
    public class CircuitData
    {
        private string msPath = string.Empty;
        private string msName = string.Empty;
        private string msSuffix = string.Empty;
        private int miYear = 0;

        public CircuitData()
        {
        }

        public CircuitData(string sFilename)
        {
            msPath = Path.GetDirectoryName(sFilename);
            string sBase = Path.GetFileNameWithoutExtension(sFilename);
            int iYearDot = sBase.LastIndexOf('.');
            // The year is the text after the last dot. "Cup.B.0007.xml" gives year 7, then suffix
            // B and name Cup; a base name without any dot throws FormatException here.
            miYear = Convert.ToInt32(sBase.Substring(iYearDot + 1));
            msName = sBase.Substring(0, iYearDot);
            // The suffix never holds a dot (the circuit window turns dots into underscores).
            int iSuffixDot = msName.LastIndexOf('.');
            if (iSuffixDot >= 0)
            {
                msSuffix = msName.Substring(iSuffixDot + 1);
                msName = msName.Substring(0, iSuffixDot);
            }
        }

        public static string GetPattern()
        {
            return "*.xml";
        }

        public static string GetBackupExtension()
        {
            return ".bak";
        }

        public static string Filename(string sPath, string sName, string sSuffix, int iYear)
        {
            // The padding makes the round trip exact: year 7 is written back as "0007".
            string sFilename = string.IsNullOrEmpty(sSuffix) ? sName + "." + iYear.ToString("0000") : sName + "." + sSuffix + "." + iYear.ToString("0000");
            return Path.Combine(sPath, sFilename + ".xml");
        }

        public string Filename()
        {
            return Filename(msPath);
        }

        public string Filename(string sPath)
        {
            return Filename(sPath, msName, msSuffix, miYear);
        }

        public string GetName()
        {
            return msName;
        }

        public void SetName(string sName)
        {
            msName = sName;
        }

        public string GetSuffix()
        {
            return msSuffix;
        }

        public void SetSuffix(string sSuffix)
        {
            msSuffix = sSuffix;
        }

        public int GetYear()
        {
            return miYear;
        }

        public void SetYear(int iYear)
        {
            miYear = iYear;
        }

        public string GetDetailedName()
        {
            return string.IsNullOrEmpty(msSuffix) ? msName : msName + " " + msSuffix;
        }

        /// <summary>"SSSS-YYYY": from the start year, or from the year before when it is 0.</summary>
        public string GetSeason(int iStartYear)
        {
            // Year 7 with start year 0 gives "0006-0007", and with start year 5 gives "0005-0007".
            return (iStartYear != 0 ? iStartYear : miYear - 1).ToString("0000") + "-" + miYear.ToString("0000");
        }

        /// <summary>The different circuit names of the folder's files, sorted.</summary>
        public List<string> GetCircuits(string sPath)
        {
            List<string> lsNames = new List<string>();
            foreach (string sFilename in Directory.GetFiles(sPath, GetPattern()))
            {
                string sName = new CircuitData(sFilename).GetName();
                // Files that differ only by suffix or year give one name, and the comparison is
                // case-sensitive.
                if (!lsNames.Contains(sName))
                {
                    lsNames.Add(sName);
                }
            }
            // Sorted with the default string comparer, which follows the current culture.
            lsNames.Sort();
            return lsNames;
        }
    }
}
