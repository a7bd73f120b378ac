using System;
using UnityEngine;
using System.IO;
using System.Net;

public class InternetChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Reports true only when GetHtmlFromUri returned something. Every failure it catches comes
	/// back as an empty string, which counts as no connection.
	/// </summary>
	public bool IsConnected(string hostedURL = "http://www.google.com")
	{
		try {
			string HtmlText = GetHtmlFromUri(hostedURL);
			if (HtmlText == string.Empty) {
				//  there might be connection, but from site that was set here is not 
				//  accepting a srrving this kind of request
				return false;
			}
			else {
				return true;
			}
		} catch (IOException) {
			//  there's no connection 
			return false;
		}
	}
	
	
	
	//  checking if there's connection
	public string GetHtmlFromUri(string resource){
		string html = string.Empty;
		
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);

		try{
			using(HttpWebResponse resp = (HttpWebResponse)req.GetResponse()){
				// Only statuses 200 through 298 count as success. Any other status leaves html
				// empty, so IsConnected reports false.
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				
				if(isSuccess){
					using(StreamReader reader = new StreamReader(resp.GetResponseStream())){
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document feel free to 
						//adjust (probably stay under 300)
						char[] cs = new char[80];
						// Read fills at most 80 characters. Unfilled slots stay '\0' and are still
						// appended, so a 2xx reply with an empty body still gives a non-empty
						// string.
						reader.Read(cs, 0, cs.Length);
						
						foreach(char ch in cs){
							html += ch;
						}
					}
				}
			}
		}catch{
			// Any exception while requesting or reading ends here as an empty string rather than
			// propagating.
			return string.Empty;
		}
		return html;
		
	}
	
	
	// Update is called once per frame
	void Update () {
   
	}
	
	
}
