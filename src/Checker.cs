/*
 * Fetches a pipe-delimited text message from an update endpoint and derives version and download
 * details from it. getServerMsg splits the reply on '|'; getLatestVersion uses field 0 and
 * getLatestUrl field 1, and each call makes its own request. checkNet sends the same request only
 * to report whether a non-empty reply arrived, mapping a WebException to false. checkUpdate
 * compares an integer current version with field 0.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace torratra.SymezoClass
{
    class Checker
    {
        public string[] getServerMsg() {
            string url = "http://updates.example/updateC.php?key=YOUR_UPDATE_KEY";
            WebRequest wReq = WebRequest.Create(url);
            WebResponse wResp = wReq.GetResponse();
            using StreamReader sReader = new StreamReader(wResp.GetResponseStream(), Encoding.UTF8);
            String result = sReader.ReadToEnd();
            sReader.Close();
            sReader.Dispose();
            wResp.Close();
            if (result == null||result=="")
            {
                return null;
            }
            // A reply such as "5|link" yields ["5", "link"].
            return result.Split('|');
        }

        public bool checkNet(){
            string url = "http://updates.example/updateC.php?key=YOUR_UPDATE_KEY";
            WebRequest wReq = WebRequest.Create(url);
            WebResponse wResp;
            try
            {
                wResp = wReq.GetResponse();
            }
            catch (WebException)
            {
                return false;
            }
            using StreamReader sReader = new StreamReader(wResp.GetResponseStream(), Encoding.UTF8);
            String result = sReader.ReadToEnd();
            sReader.Close();
            sReader.Dispose();
            wResp.Close();
            if (result == null || result == "")
            {
                return false;
            }
            return true;
        }

        public String getLatestVersion()
        {
            String[] s = getServerMsg();
            if (s == null)
            {
                return null;
            }
            return s[0];
        }

        public String getLatestUrl()
        {
            String[] s = getServerMsg();
            // A reply with no '|' gives one field, so there is no URL.
            if (s == null || s.Length < 2)
            {
                return null;
            }
            return s[1];
        }

        public bool checkUpdate(int currentVersion)

        {
            String latestVersion = getLatestVersion();
            // Current 3 against "4" returns false; an equal or higher current version returns
            // true.
            if (currentVersion < Convert.ToInt32(latestVersion))
            {
                return false;
            }
            else {
                return true;
            }
        }

    }
}
