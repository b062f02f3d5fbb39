/*
 * Turns slash-separated instrument data paths, whose nodes carry predicates such as [@id='1'],
 * into short display strings, and answers simple questions about such paths. Both display entry
 * points prepare the raw string their own way and then pass a StringBuilder to getPath. getPath
 * rewrites node names and predicates through a fixed chain of case-sensitive Replace calls, where
 * order matters. The classification helpers split on "/" and look at the last segment, or at the
 * segment after a connector. All members are static and share only the constant fragments below.
 */
using System;
using System.Text;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Builds display strings from instrument data paths.
	/// </summary>
	public class DataPathBuilder
	{
		/// <summary>
		/// Id, Timeslot and Group include the opening bracket, so they match a node's first
		/// predicate. e1 and g747 match attributes that follow a comma once getPath has joined
		/// "][".
		/// </summary>
		private const string e1 = "@e1='";
		private const string g747 = "@g747='";
		private const string Id = "[@id='";
		private const string Timeslot = "[@timeslot='";
		private const string AbcdFormat = "[@{0}='";
		private const string Group = "[@group='";
		private const string Test = "Test";
		
        /// <summary>
        /// High-order path node names, mapped to display names by getPath and tested as prefixes by
        /// IsHopTimeslot.
        /// </summary>
        private const string HopSts1 = "Sts1";
        private const string HopSts3c = "Sts3c";
        private const string HopSts6c = "Sts6c";
        private const string HopSts9c = "Sts9c";
        private const string HopSts12c = "Sts12c";
        private const string HopSts24c = "Sts24c";
        private const string HopSts48c = "Sts48c";

        private const string HopAu3 = "Au3";
        private const string HopAu4_2c = "Au4_2c";
        private const string HopAu4_3c = "Au4_3c";
        private const string HopAu4_4c = "Au4_4c";
        private const string HopAu4_8c = "Au4_8c";
        private const string HopAu4_16c = "Au4_16c";
        private const string HopAu4 = "Au4";

        private const string Sts3e = "Sts3e";

        private const string Au3v = "Au3v";

        private const string Au4v = "Au4v";

        private const string Sts1v = "Sts1v";

        private const string Sts3cv = "Sts3cv";

		private const string A = "@a='";
		private const string B = "@b='";
		private const string C = "@c='";
		private const string D = "@d='";
		private const string E = "@e='";

		/// <summary>
		/// A path that names an Optical, Bnc or Bantam connector loses its test-node prefix and dir
		/// predicate before getPath runs. The Test1 object path becomes fixed text. Any other path
		/// only loses its /Instrument8100/ prefix. A null path throws NullReferenceException.
		/// </summary>
		public static string GetDisplayDataPath(string dataPath, bool isSdhApplication)
		{
			int index;
			StringBuilder sb = new StringBuilder();
			
			index= dataPath.IndexOf("Optical");
			if (index== -1)
				index= dataPath.IndexOf("Bnc");
			if (index == -1)
				index = dataPath.IndexOf("Bantam");

			if (index != -1)
			{
				sb.Append(dataPath);
				
				//remove telink tx name
				int index1 = dataPath.IndexOf ("Test[");
				int index2;
				if (index1 != -1)
				{
					// Cuts everything through the first slash after "Test[", so
					// "/Instrument8100/Test[@id='1']/Bnc..." keeps "Bnc...".
					index2 = dataPath.IndexOf ("/", index1);
					if (index2 != -1)
						sb.Remove (0, index2+1);
				}

				//remove telink dir data
				int index3 = dataPath.IndexOf ("[@dir='");
				if (index3 != -1)
				{
					// The dir predicate is found in the original string but removed by content,
					// because the Remove above has already shifted positions in sb.
					index2 = dataPath.IndexOf ("]", index3);
					if (index2 != -1)
						sb.Replace (dataPath.Substring (index3, index2 - index3+1), "");
				}
				getPath (ref sb, isSdhApplication);
			}
			else if (String.Compare(dataPath,ObjectPaths.Test1,true,System.Globalization.CultureInfo.InvariantCulture) == 0 )
			{
				//fix for the ealier driver version, where TEST1 node on COM side was 
				//called 'Test
				sb.Append("TEST 1");
			}
			else
			{
				sb.Append(dataPath);
				sb.Replace("/Instrument8100/", ""); 
				getPath (ref sb, isSdhApplication);
			}
			return sb.ToString();
		}

		/// <summary>
		/// This is a substring test anywhere in the path, so Stm1e and Stm16 both match through the
		/// Stm1 check.
		/// </summary>
		public static bool IsSdh(string dataPath)
		{
			return(dataPath.IndexOf("Stm16")!=-1 ||
				dataPath.IndexOf("Stm4")!=-1 ||
				dataPath.IndexOf("Stm1")!=-1||
				dataPath.IndexOf("Stm0")!= -1);
		}

		public static string GetDisplayTestSetupDataPath(string dataPath, ETestMode testMode, bool isSdhApplication)
		{
			StringBuilder sb = new StringBuilder();
			replaceTestId(ref dataPath);
			dataPath = replaceTestConnector(dataPath,testMode);
			sb.Append(dataPath);

			sb.Replace("/Instrument8100/", ""); 
			getPath (ref sb, isSdhApplication);
			return sb.ToString();
		}

		private static void getPath(ref StringBuilder strdataPath, bool isSdhApplication)
		{
			strdataPath = replaceConnector(strdataPath.ToString());
			strdataPath.Replace("][", ",");
			strdataPath.Replace("SectionLine","");
			strdataPath.Replace("HighOrderPath", "");
			strdataPath.Replace("LowOrderPath", "");
            strdataPath.Replace("/GfpFAdapter/", "/");
			strdataPath.Replace("/GfpChannel/", "/");

			// SDH naming uses bit-rate labels, so Ds1 becomes 1.5M and E1 becomes 2M. Otherwise
			// only the DS names change case.
			if (isSdhApplication)
			{
				strdataPath.Replace("Ds1","1.5M");
				strdataPath.Replace("Ds3","45M");
				strdataPath.Replace("E1","2M");
				strdataPath.Replace("E2","8M");
				strdataPath.Replace("E3","34M");
				strdataPath.Replace("E4","140M");
			}
			else
			{
				strdataPath.Replace("Ds1","DS1");
				strdataPath.Replace("Ds3","DS3");
				strdataPath.Replace("E1","E1");
				strdataPath.Replace("E2","E2");
				strdataPath.Replace("E3","E3");
				strdataPath.Replace("E4","E4");
			}
			// The virtual concatenation names must be replaced before the plain Sts1, Sts3c, Au3
			// and Au4 names below. Run the other way, Sts1v would become STS-1v instead of
			// STS-1-Xv.
			strdataPath.Replace(Sts1v,"STS-1-Xv");
			strdataPath.Replace(Sts3cv,"STS-3c-Xv");

			strdataPath.Replace(Au3v,"AU-3-Xv");
			strdataPath.Replace(Au4v,"AU-4-Xv");



			strdataPath.Replace("Sts1SL","STS-1");
			strdataPath.Replace(Sts3e, "STS-3e");

			strdataPath.Replace("Oc3","OC-3");
			strdataPath.Replace("Oc12","OC-12");
			strdataPath.Replace("Oc48","OC-48");

			strdataPath.Replace("Stm0e","STM-0e");
			strdataPath.Replace("Stm1","STM-1");
			strdataPath.Replace("Stm4","STM-4");
			strdataPath.Replace("Stm16","STM-16");

			strdataPath.Replace(HopSts1,"STS-1");
			strdataPath.Replace(HopSts3c,"STS-3c");
			strdataPath.Replace(HopSts6c,"STS-6c");
			strdataPath.Replace(HopSts9c,"STS-9c");
			strdataPath.Replace(HopSts12c,"STS-12c");
			strdataPath.Replace(HopSts24c,"STS-24c");
			strdataPath.Replace(HopSts48c,"STS-48c");

			strdataPath.Replace(HopAu3,"AU-3");
			strdataPath.Replace(HopAu4_2c,"AU-4-2c");
			strdataPath.Replace(HopAu4_3c,"AU-4-3c");
			strdataPath.Replace(HopAu4_4c,"AU-4-4c");
			strdataPath.Replace(HopAu4_8c,"AU-4-8c");
			strdataPath.Replace(HopAu4_16c,"AU-4-16c");
			// HopAu4 runs last in its group so that the Au4_Nc names are converted whole; run
			// earlier, it would turn Au4_2c into AU-4_2c.
			strdataPath.Replace(HopAu4,"AU-4");

			strdataPath.Replace("Tu11","TU-11");
			strdataPath.Replace("Tu12","TU-12");
			strdataPath.Replace("Tu2","TU-2");
			strdataPath.Replace("Tu3","TU-3");

			strdataPath.Replace("Vt15","VT1.5");
			strdataPath.Replace("Vt2","VT2");
			strdataPath.Replace("Vt6","VT6");
			strdataPath.Replace("Gfp","GFP");
			strdataPath.Replace("HoVcg","VCG");
			strdataPath.Replace("BulkFilled","Pattern");

			// The unbracketed forms catch the same attributes after a comma. For example,
			// "[@timeslot='3',@group='2']" gives " [3',2']".
			strdataPath.Replace(Id," [");
			strdataPath.Replace(Timeslot," [");
			strdataPath.Replace(Group," [");
			strdataPath.Replace("@timeslot='","");
			strdataPath.Replace("@group='","");
			strdataPath.Replace("[@ds2='"," [");
			strdataPath.Replace("[@ds1='"," [");
			strdataPath.Replace("@ds2='","");
			strdataPath.Replace("@ds1='","");
			
			strdataPath.Replace("[@a='"," [");
			strdataPath.Replace("[@b='"," [");
			strdataPath.Replace("[@c='"," [");
			strdataPath.Replace("[@d='"," [");
			strdataPath.Replace("[@e='"," [");
			strdataPath.Replace(A,"");
			strdataPath.Replace(B,"");
			strdataPath.Replace(C,"");
			strdataPath.Replace(D,"");
			strdataPath.Replace(E,"");
			//GigE
			strdataPath.Replace("[@k='"," [");
			strdataPath.Replace("[@l='"," [");
			strdataPath.Replace("[@m='"," [");			
			strdataPath.Replace("@l='","");
			strdataPath.Replace("@m='","");
			//E-Link
			strdataPath.Replace("[@e1='"," [");
			strdataPath.Replace(e1,"");
			strdataPath.Replace("[@g747='"," [");
			strdataPath.Replace(g747,"");
			strdataPath.Replace("'","");
		}

		/// <summary>
		/// Returns false for null. Otherwise it checks whether the text after the last slash starts
		/// with a hop name, so a trailing slash leaves an empty segment and gives false.
		/// </summary>
		private static bool IsHopTimeslot(string dataPath)
		{
			bool result = false;
			if(dataPath!=null)
			{
				string delimiter = "/";
				char[] splitter = delimiter.ToCharArray();
				string[] list = null;
				list = dataPath.Split(splitter);

				if ( list.Length >= 1 )
				{
					int indexValue = list.Length-1;
					result =  (
						list[indexValue].StartsWith(HopSts1) ||
						list[indexValue].StartsWith(HopSts3c) ||
						list[indexValue].StartsWith(HopSts6c) ||
						list[indexValue].StartsWith(HopSts9c) ||
						list[indexValue].StartsWith(HopSts12c) ||
						list[indexValue].StartsWith(HopSts24c) ||
						list[indexValue].StartsWith(HopSts48c) ||
						list[indexValue].StartsWith(HopAu3) ||
						list[indexValue].StartsWith(HopAu4_2c) ||
						list[indexValue].StartsWith(HopAu4_3c) ||
						list[indexValue].StartsWith(HopAu4_4c) ||
						list[indexValue].StartsWith(HopAu4_8c) ||
						list[indexValue].StartsWith(HopAu4_16c) ||
						list[indexValue].StartsWith(HopAu4));
				}
			}
			return result;
		}


		private static void replaceTestId(ref string dataPath)
		{
			string delimiter = "'";
			char[] splitter = delimiter.ToCharArray();
			string[] list = null;
			

			list = dataPath.Split(splitter);
			for (int i = 0; i < list.Length; i++)
			{
				if (list[i].IndexOf((Test + Id).Replace("'",""))!=-1)
				{
					dataPath=dataPath.Replace(Test + Id + list[i+1] + "']" , Test + list[i+1]);
					break;
				}
			}
		}

		public static bool IsSdhNode(string dataPath)
		{
			string delimiter = "/";
			char[] splitter = delimiter.ToCharArray();
			string[] list = null;
			if(dataPath.Length>0)
			{
				if(dataPath.Substring(dataPath.Length-1,1)==delimiter)
				{
					dataPath = dataPath.Substring(0,dataPath.Length-1);
				}
				list = dataPath.Split(splitter);
			}

			if( list != null && list.Length>0 )
			{
				int indexValue = list.Length-1;
				return(list[indexValue]=="Stm0e" || 
					   list[indexValue]=="Stm1e" || 
					   list[indexValue]=="Stm1" || 
					   list[indexValue]=="Stm4" || 
					   list[indexValue]=="Stm16");
			}
			return false;		
		}

		public static bool IsSonetNode(string dataPath)
		{
			string delimiter = "/";
			char[] splitter = delimiter.ToCharArray();
			string[] list = null;
			if(dataPath.Length>0)
			{
				if(dataPath.Substring(dataPath.Length-1,1)==delimiter)
				{
					dataPath = dataPath.Substring(0,dataPath.Length-1);
				}
				list = dataPath.Split(splitter);
			}

			if( list != null && list.Length>0 )
			{
				int indexValue = list.Length-1;
				return(list[indexValue]=="Sts1e" || 
					   list[indexValue]==Sts3e || 
					   list[indexValue]=="Sts1" || 
					   list[indexValue]=="Sts3" || 
					   list[indexValue]=="Oc3" || 
					   list[indexValue]=="Oc12" || 
					   list[indexValue]=="Oc48" );			
			}
			return false;		
		}

		public static string GetVcatMemberName (string datapath)
		{
			StringBuilder sb = new StringBuilder ();

			int index = -1;
			string strInputAbcd = "edcba";
			string inputAbcd = string.Empty;
			for (int i=0; i<strInputAbcd.Length; i++)
			{
				inputAbcd = string.Format (AbcdFormat, strInputAbcd[i]);
				index = datapath.IndexOf (inputAbcd);
				if (index > -1)
				{
					if (sb.Length > 0)
						sb.Append (", ");
					int endIndex = datapath.IndexOf("'", index + inputAbcd.Length);
										
					sb.Append (datapath.Substring (index + inputAbcd.Length, endIndex - (index + inputAbcd.Length)));
				}
			}
			return sb.ToString();
		}

		private static StringBuilder replaceConnector(string dataPath)
		{
			StringBuilder strdataPath = new StringBuilder (dataPath);
			if (dataPath.IndexOf("Bnc") != -1)
			{
				strdataPath.Replace ("Bnc", "Bnc".ToUpper() );
			}
			return strdataPath;
		}
		private static string replaceTestConnector(string dataPath, ETestMode testMode)
		{
			StringBuilder strdataPath = new StringBuilder();
			int index1 = dataPath.IndexOf("@dir='");
			int index2 = -1;
			if (index1 != -1)
			{
				index2 = dataPath.IndexOf("]", index1);
			}
			
			int index3, index4;
			switch (testMode)
			{
				case ETestMode.TestModeCoupled:
					index3 = dataPath.IndexOf("Bnc");
					index4 = dataPath.IndexOf("Bantam");
					if (index3!=-1)
					{
						
						if(index2 != -1)
							strdataPath.Append ( dataPath.Insert(index2+1,string.Format(", {0} [2,RX]", 
								("Bnc").ToUpper()) ) );
						break;
					}
					if (index4 != -1)
					{
						
						if(index2 != -1)
							strdataPath.Append ( dataPath.Insert (index2+1, string.Format(", {0} [2,RX]", "Bantam") ) );
						break;
					}
					
					strdataPath.Append (dataPath);
					break;
				default:
					strdataPath.Append (dataPath);
					break;
			}
			if (index1 != -1 && index2 != -1)
			{
				strdataPath.Replace (dataPath.Substring (index1, index2 - index1), "TX/RX");
			}
			return strdataPath.ToString();				
		}

		/// <summary>
		/// Returns the segment right after the first connector segment that has a successor, so
		/// "/Instrument8100/Optical/Oc48" gives "Oc48". If there is none, it returns an empty
		/// string.
		/// </summary>
		public static string GetInterfaceConnector(string dataPath)
		{
			string delimiter = "/";
			char[] splitter = delimiter.ToCharArray();
			string[] list = null;
			if(dataPath.Length>0)
			{
				if(dataPath.Substring(dataPath.Length-1,1) == delimiter)
				{
					dataPath = dataPath.Substring(0,dataPath.Length-1);
				}
				list = dataPath.Split(splitter);
			}

			if( list != null && list.Length>0 )
			{
				for (int i = 0; i < list.Length; i++)
				{
					if ( list[i].IndexOf("Bnc") != -1 || list[i].IndexOf("Bantam") != -1 || list[i].IndexOf("Optical") != -1)
					{
						if (i < (list.Length-1))
						{
							return list[i+1];
						}
					}
				}
			}
			return string.Empty;

		}		
	}
}
