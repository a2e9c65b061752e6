/*
 * Shows several ways of fetching an image or page over HTTP from `url`: a `WWW` coroutine,
 * blocking `HttpWebRequest` reads into memory or into a temp file, a `WebClient` download, and a
 * POST whose reply is logged. Only the coroutine is started, from `Start`, and it puts the result
 * on `tex`. The other methods block the calling thread until the transfer ends. The
 * `HttpWebRequest` variants read the body in 1024-byte chunks. They stop when `ContentLength`
 * bytes have arrived or the stream reports no more data.
 */
using System.Net.Sockets;
using System;
using System.Collections;
using System.Net;
using System.Text;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class HttpTest : MonoBehaviour {
	public UITexture tex;
	[SerializeField] private string url = "http://images.example/avatar/middle";
	private string fileName = "a.png";
	
	private void Awake() {
		Utils.setUiItemWithSameName(this, new string[] {"tex"});
	}
	
	// Use this for initialization
	void Start () {
		// `loadImg()` with no arguments resolves to the `IEnumerator` overload below, not to the
		// static `loadImg(string)`.
		StartCoroutine(loadImg());
	}

	private void loadNetWorking() {
		
	}

	/// <summary>
	/// Blocks until the whole response is read, then decodes it into a fresh 120x120 texture;
	/// `LoadImage` resizes the texture to the decoded image.
	/// </summary>
	public static Texture2D loadImg(string url) {
		Texture2D texture2D = new Texture2D(120, 120);
		var req = (HttpWebRequest)HttpWebRequest.Create (url);
		req.Method = "GET";
		req.Referer = url;
		var resp = (HttpWebResponse)req.GetResponse ();
		using (var webGetResStr = resp.GetResponseStream ()) {
			MemoryStream byteStream = new MemoryStream ();  //下载的数据先存放在 MemoryStream
			long bytetotal = resp.ContentLength;
			long bytesize = 0;                                //已经下载的数据长度
			// Ends either after `ContentLength` bytes or as soon as `Read` returns 0, so a body
			// shorter than announced cannot loop forever.
			while (bytesize < bytetotal) {
				byte[] bytes = new byte[1024];            //下载当前的字节块数组
				int read = webGetResStr.Read (bytes, 0, bytes.Length);      //从输出流中读取数据，返回读取的长度
				if (read <= 0) {
					break;
				}
				bytesize += read;
				byteStream.Write (bytes, 0, read);  //将当前字节块数组（bytes）写入到内存（byteStream）
			}
			texture2D.LoadImage(byteStream.GetBuffer());    //加载成 Texture2D
			resp.Close ();  //关闭输出流
			webGetResStr.Close ();  //断开输入流
			byteStream.Close ();    //断开输入流
		}
		return texture2D;
	}

	private void loadWebClient() {
		WebClient webClient = new WebClient ();
		WebHeaderCollection headers = new WebHeaderCollection ();
		// The header is added as one "name:value" string, which `WebHeaderCollection.Add` splits
		// at the colon.
		headers.Add (string.Format ("Referer:{0}", url));
		webClient.Headers = headers;

		Texture2D texture2D = new Texture2D(120, 120);
		// `DownloadData` blocks until the full body is in memory, so the frame stalls for the
		// whole download.
		texture2D.LoadImage(webClient.DownloadData(url));
		tex.mainTexture = texture2D;
		webClient.Dispose ();
		webClient = null;
	}

	IEnumerator loadImg() {
		WWW www = new WWW (url);
		// Yielding the `WWW` object resumes the coroutine on a later frame, once the download
		// finishes or fails.
		yield return www;
		// On failure the URL is only logged, and the texture is still assigned afterwards.
		if (www.error != null)
			Debug.Log (www.url); // output the url for debug
		tex.mainTexture = www.texture;
	}
	
	private void getImg() {
		var req = (HttpWebRequest)HttpWebRequest.Create (url);
		req.Method = "GET";
		req.Referer = url;
		var resp = (HttpWebResponse) req.GetResponse ();
		using (var webGetResStr = resp.GetResponseStream ()) {
			// `FileMode.Create` overwrites any earlier file with the same temp path.
			FileStream writeFileStr = new FileStream (LoadUtils.getTempPath(fileName, false), FileMode.Create, FileAccess.ReadWrite);
			long bytetotal = resp.ContentLength;
			long bytesize = 0;                                //已经下载的数据长度
			decimal progress = 0;
			while (bytesize < bytetotal) {
				byte[] bytes = new byte[1024];            //下载当前的字节块数组
				int read = webGetResStr.Read (bytes, 0, bytes.Length);      //从输出流中读取数据，返回读取的长度
				if (read <= 0) {
					break;
				}
				bytesize += read;
				writeFileStr.Write (bytes, 0, read);  //将当前字节块数组（bytes）写入到文件
			}
			resp.Close ();  //关闭输出流
			webGetResStr.Close ();  //断开输入流
			writeFileStr.Close ();    //关闭写入
		}
	}
	
	private void postImg() {
		string parameters = "time=111";
		byte[] postData = Encoding.Default.GetBytes (parameters);
		var headDic = new Dictionary<string, string> ();
		headDic.Add("Content-Type", "application/json");
		headDic.Add("Referer", url);

		var req = (HttpWebRequest)HttpWebRequest.Create (url);
		req.Method = "POST";
		req.ContentType = "application/json";
		// The announced length must equal the bytes written into the request stream below, or the
		// request fails.
		req.ContentLength = postData.Length;
		using (Stream reqStr = req.GetRequestStream ()) {
			reqStr.Write (postData, 0, postData.Length);
		}
		var res = (HttpWebResponse)req.GetResponse ();
		var resStream = res.GetResponseStream ();

		// The reply body is decoded as UTF-8 regardless of its declared charset, then logged.
		using (StreamReader sr = new StreamReader (resStream, Encoding.UTF8)) {
			string htmlPage = sr.ReadToEnd ();
			Debug.Log (htmlPage);
		}
	}
}
