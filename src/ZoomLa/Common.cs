using System;
using System.Configuration;
using System.Web;
using System.Web.UI.WebControls;
using ZoomLa.Common;

namespace ZoomLa.Common
{
    /// <summary>
    /// Conversion helpers that fall back to a default value instead of throwing on bad input.
    /// </summary>
    public static class DataConverter
    {
        /// <summary>The integer that the text of input holds, else 0.</summary>
        public static int CLng(object input)
        {
            int result;
            // Convert.ToString turns null into an empty string, and TryParse leaves result at 0
            // when it fails, so null, empty, non-numeric or out-of-range input all give 0.
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }

        /// <summary>The date that the text of input holds, else DateTime.MinValue.</summary>
        public static DateTime CDate(object input)
        {
            DateTime result;
            // A failed parse leaves result at DateTime.MinValue, and null input falls into that
            // case too.
            DateTime.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }

    public static class function
    {
        public static void SetPageNoCache()
        {
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        }

        /// <summary>Writes the message and ends the response.</summary>
        public static void WriteErrMsg(string msg)
        {
            HttpContext.Current.Response.Write(msg);
            // Response.End stops the request, so the caller's code after this call does not run.
            HttpContext.Current.Response.End();
        }
    }
}

namespace ZoomLa.Components
{
    /// <summary>The site's options, from appSettings in web.config.</summary>
    public class SiteOption
    {
        /// <summary>Largest video upload, in KB.</summary>
        public int UploadMdaMaxSize
        {
            // A missing or non-numeric setting reads as 0 KB.
            get { return DataConverter.CLng(ConfigurationManager.AppSettings["UploadMdaMaxSize"]); }
        }

        /// <summary>The video extensions allowed, separated by '|'.</summary>
        public string UploadMdaExts
        {
            get { return ConfigurationManager.AppSettings["UploadMdaExts"]; }
        }
    }

    public static class SiteConfig
    {
        public static readonly SiteOption SiteOption = new SiteOption();
    }
}

namespace Controls
{
    public class ExGridView : GridView
    {
    }
}
