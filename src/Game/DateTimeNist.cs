/*
 * Reads the current time from a remote time service with a fresh, uncached HTTP GET on every
 * access of Now, with a five-second timeout. It returns DateTime.MinValue when the status is not
 * OK or a WebException occurs.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using System.Text.RegularExpressions;

namespace Game{
	public class DateTimeNist{
		public static DateTime Now{
			get{
				DateTime dt = DateTime.MinValue;
				HttpWebRequest req = (HttpWebRequest) WebRequest.Create("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
				req.Method = "GET";
				req.Accept = "text/html, application/xhtml+xml, */*";
				req.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
				req.ContentType = "application/x-www-form-urlencoded";
				req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
				req.Timeout = 5000;
				try{
					HttpWebResponse res = (HttpWebResponse) req.GetResponse();
					if(res.StatusCode == HttpStatusCode.OK){
						StreamReader sr     = new StreamReader(res.GetResponseStream());
						String input        = sr.ReadToEnd();
						
						// Takes the text after time=" up to the next quote; the value is read as
						// microseconds since 1970, so "5000000" becomes 5000 ms, five seconds past
						// the epoch.
						string time         = Regex.Match(input, @"(?<=\btime="")[^""]*").Value;
						double milliseconds = Convert.ToInt64(time) / 1000.0;
						// The 1970 DateTime has an unspecified kind, which ToLocalTime treats as
						// UTC before converting.
						dt = new DateTime(1970, 1, 1).AddMilliseconds(milliseconds).ToLocalTime();
					}
					res.Close();
				}catch (WebException ex){
					if (ex.Status == WebExceptionStatus.ProtocolError){
						HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
						Debug.Log("errres.ResponseUri"+errorResponse.ResponseUri );
						Debug.Log(errorResponse.StatusCode+":"+errorResponse.StatusDescription);
						errorResponse.Close();
					}else{
						Debug.Log("errres.ResponseUri"+ex.Message);
					}
				}

				return dt;
			}
		}
	}
}
