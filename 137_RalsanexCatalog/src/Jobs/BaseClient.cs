/*
 * Wraps HTTP GET calls to a server for a workspace folder and an optional profile. Each Get
 * variant sends the profile token as a Cookie header and reads an OK response as text, raw bytes,
 * XML or JSON; any other status returns null or the type's default. The constructor also prepares
 * a multipart boundary and creates the workspace folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Ralsanex.Catalog.Accounts;
using CodeBetter.Json;

namespace Ralsanex.Catalog.Jobs
{
	class BaseClient:IDisposable
	{
		/// <summary>
		/// Header of one multipart form-data part: the placeholders take the field name, file name
		/// and content type, and the blank line ends the header.
		/// </summary>
		protected const string HEADER_TEMPLATE = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
		protected string boundary;
		protected byte[] boundarybytes;
		protected const string PROTOCOL = "http://";
		protected string    server;
		protected string    workspace;
		protected Profile   profile;

		protected BaseClient(string server, Profile profile, string workspace)
		{
			this.server = server;
			this.workspace = workspace;
			this.profile = profile;
			
			// The boundary text comes from the current tick count in hex; boundarybytes wraps it
			// in CRLFs and the leading dashes of a part separator.
			boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
			boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

			// Created here so later file work in the workspace finds the folder; a folder that
			// already exists is left as it is.
			Directory.CreateDirectory(workspace);
		}

		public string Get(string url)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			if (profile != null)
			{
				string token = profile.Token;
				request.Headers.Add("Cookie", token);			
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode == HttpStatusCode.OK)
			{
				using (Stream isr = response.GetResponseStream())
				{
					using (StreamReader sr = new StreamReader(isr))
					{
						return sr.ReadToEnd();
					}
				}
			}
			response.Close();
			return null;
		}

		public byte[] GetBytes(string url)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			if (profile != null)
			{
				string token = profile.Token;
				request.Headers.Add("Cookie", token);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode == HttpStatusCode.OK)
			{
				using (Stream isr = response.GetResponseStream())
				{
					// A negative length means the server gave none, so the whole stream is copied
					// instead.
					if (response.ContentLength < 0)
					{
						using (MemoryStream ms = new MemoryStream())
						{
							isr.CopyTo(ms);
							return ms.ToArray();
						}
					}

					byte[] buffer = new byte[response.ContentLength];

					int read = 0;
					int currpos = 0;
					int blockSize = 4096;

					// Reads up to 4096 bytes per call and shrinks the last block to what remains;
					// for example, a length of 10000 reads 4096, 4096, then 1808. If the stream
					// ends early, the rest of the buffer stays zero.
					do {
						if (blockSize + currpos >= buffer.Length)
						{
							blockSize = buffer.Length - currpos;
						}
						read = isr.Read(buffer, currpos, blockSize);
						currpos += read;
					} while (read != 0 && currpos < buffer.Length) ;

					return buffer;
				}
			}
			response.Close();
			return null;
		}

		public T GetXml<T>(string url)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			if (profile != null)
			{
				string token = profile.Token;
				request.Headers.Add("Cookie", token);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode == HttpStatusCode.OK)
			{
				using (Stream isr = response.GetResponseStream())
				{
					using (StreamReader sr = new StreamReader(isr))
					{
						XmlSerializer ser = new XmlSerializer(typeof(T));
						return (T)ser.Deserialize(sr);
					}
				}
			}
			response.Close();
			return default(T);
		}

		public T GetJson<T>(string url)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			if (profile != null)
			{
				string token = profile.Token;
				request.Headers.Add("Cookie", token);
			}
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			if (response.StatusCode == HttpStatusCode.OK)
			{
				using (Stream isr = response.GetResponseStream())
				{
					T val = Converter.Deserialize<T>(isr);
					return val;
				}
			}
			response.Close();
			return default(T);
		}

		public virtual void Dispose()
		{
		}

	}
}
