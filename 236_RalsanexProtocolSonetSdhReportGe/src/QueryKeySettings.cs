/*
 * Reads one named setting from the XML report and returns it typed, or falls back to a built-in
 * default. The constructor selects the Setting element whose ID equals the key name under the
 * caller's path. It switches to default mode when that path is null or empty. Each Get method then
 * either returns KeySetting's default for the key, cast to the requested type, or reads the
 * element's VALUE child from the document.
 */
using System;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
   /// <summary>
   /// The m_useDefault choice is fixed at construction time. All typed getters follow it.
   /// </summary>
   public class QueryKeySettings : QueryBaseObject
   {
      /// <summary>
      /// True only when the caller gave no path, so the document is never read.
      /// </summary>
      private bool      m_useDefault = false;
      /// <summary>
      /// Key passed to KeySetting.GetDefaultValue in default mode.
      /// </summary>
      private string    m_keyName = null;

      //
      // These are the private XPath expression used to query the XML input
      //
      private static string SETTING = "/Setting";


      /// <summary>
      /// Leaves m_useDefault false and m_keyName null, so the getters take the document branch.
      /// </summary>
      public QueryKeySettings ()
      {
         // Nothing to do
      }     // QueryKeySettings

      public QueryKeySettings (XmlDocument inputData, string xPath, string keyName)
       : base (inputData, xPath + SETTING + "[@ID='" + keyName + "']")
      {
         // The base path is still built even in default mode, but none of the getters below use it
         // then.
         m_useDefault = (xPath == null || xPath == string.Empty);
         m_keyName = keyName;
      }     // QueryKeySettings

      public bool      GetBoolValue ()
      {
         if (m_useDefault)
         {
            // The cast requires the stored default to be a boolean, or it throws
            // InvalidCastException.
            return (bool) KeySetting.GetDefaultValue (m_keyName);
         }   // if
         else
         {
            // Converts the element text with Convert.ToBoolean, which accepts "True" or "False" in
            // any letter case.
            return System.Convert.ToBoolean (GetSingleXmlValue (XPath + VALUE));
         }   // else
      }     // GetBoolValue

      public double    GetDoubleValue ()
      {
         if (m_useDefault)
         {
            return (double) KeySetting.GetDefaultValue (m_keyName);
         }   // if
         else
         {
            return GetSingleXmlDoubleValue (XPath + VALUE);
         }   // else
      }     // GetDoubleValue

      public int       GetInt32Value ()
      {
         if (m_useDefault)
         {
            // Unboxing requires the stored default to be exactly an int; a long default fails
            // here.
            return (int) KeySetting.GetDefaultValue (m_keyName);
         }   // if
         else
         {
            return GetSingleXmlIntValue (XPath + VALUE);
         }   // else
      }     // GetInt32Value

      public int       GetLongValue ()
      {
         // Despite its name, this returns an int and shares GetInt32Value's behaviour.
         // GetInt64Value is the 64-bit reader.
         return GetInt32Value ();
      }     // GetLongValue

      public long      GetInt64Value ()
      {
         if (m_useDefault)
         {
            // The default must be boxed as a long for this unboxing cast to succeed.
            return (long) KeySetting.GetDefaultValue (m_keyName);
         }   // if
         else
         {
            return GetSingleXmlLongValue (XPath + VALUE);
         }   // else
      }     // GetInt64Value

      public string    GetStringValue ()
      {
         if (m_useDefault)
         {
            // In default mode, a null default gives null here.
            return (string) KeySetting.GetDefaultValue (m_keyName);
         }   // if
         else
         {
            return GetSingleXmlValue (XPath + VALUE);
         }   // else
      }     // GetStringValue
   }     // QueryKeySettings
}   // Ralsanex.Protocol.SonetSdh.ReportGenerator8100
