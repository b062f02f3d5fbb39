namespace Ralsanex.FastReporter.Common.UI.Controls.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap add
        {
            get
            {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap btnChangeElement
        {
            get
            {
                object obj = ResourceManager.GetObject("btnChangeElement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Cancel
        {
            get
            {
                object obj = ResourceManager.GetObject("Cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static int CaptionColumnWidth
        {
            get
            {
                object obj = ResourceManager.GetObject("CaptionColumnWidth", resourceCulture);
                return ((int)(obj));
            }
        }
        
        public static System.Drawing.Bitmap connector
        {
            get
            {
                object obj = ResourceManager.GetObject("connector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Del
        {
            get
            {
                object obj = ResourceManager.GetObject("Del", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Diagnosed
        {
            get
            {
                object obj = ResourceManager.GetObject("Diagnosed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Excel
        {
            get
            {
                object obj = ResourceManager.GetObject("Excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fail_Glossy_32
        {
            get
            {
                object obj = ResourceManager.GetObject("Fail_Glossy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fail1
        {
            get
            {
                object obj = ResourceManager.GetObject("Fail1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FailAdvisor
        {
            get
            {
                object obj = ResourceManager.GetObject("FailAdvisor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fiber_1
        {
            get
            {
                object obj = ResourceManager.GetObject("Fiber 1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fiber_2
        {
            get
            {
                object obj = ResourceManager.GetObject("Fiber 2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fiber_3
        {
            get
            {
                object obj = ResourceManager.GetObject("Fiber 3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fiber_4
        {
            get
            {
                object obj = ResourceManager.GetObject("Fiber 4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Fiber_5
        {
            get
            {
                object obj = ResourceManager.GetObject("Fiber 5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Five
        {
            get
            {
                object obj = ResourceManager.GetObject("Five", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FolderClosed
        {
            get
            {
                object obj = ResourceManager.GetObject("FolderClosed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FolderIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("FolderIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FolderOpen
        {
            get
            {
                object obj = ResourceManager.GetObject("FolderOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Four
        {
            get
            {
                object obj = ResourceManager.GetObject("Four", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FourAndHalf
        {
            get
            {
                object obj = ResourceManager.GetObject("FourAndHalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fullStar
        {
            get
            {
                object obj = ResourceManager.GetObject("fullStar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap half
        {
            get
            {
                object obj = ResourceManager.GetObject("half", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Information_Img
        {
            get
            {
                object obj = ResourceManager.GetObject("Information_Img", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_FastReporter
        {
            get
            {
                object obj = ResourceManager.GetObject("logo_FastReporter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_FastReporter1
        {
            get
            {
                object obj = ResourceManager.GetObject("logo_FastReporter1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_OTSReporter
        {
            get
            {
                object obj = ResourceManager.GetObject("logo_OTSReporter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LogoStripForEC
        {
            get
            {
                object obj = ResourceManager.GetObject("LogoStripForEC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Message_FilePathNameNotSaved
        {
            get
            {
                return ResourceManager.GetString("Message_FilePathNameNotSaved", resourceCulture);
            }
        }

        public static string Message_InvalidIdentificationInformation
        {
            get
            {
                return ResourceManager.GetString("Message_InvalidIdentificationInformation", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap One
        {
            get
            {
                object obj = ResourceManager.GetObject("One", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OneHalf
        {
            get
            {
                object obj = ResourceManager.GetObject("OneHalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Pass_Glossy_32
        {
            get
            {
                object obj = ResourceManager.GetObject("Pass_Glossy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap PositionA
        {
            get
            {
                object obj = ResourceManager.GetObject("PositionA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap PositionB
        {
            get
            {
                object obj = ResourceManager.GetObject("PositionB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Success
        {
            get
            {
                object obj = ResourceManager.GetObject("Success", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SuccessAdvisor
        {
            get
            {
                object obj = ResourceManager.GetObject("SuccessAdvisor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Three
        {
            get
            {
                object obj = ResourceManager.GetObject("Three", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ThreeAndHalf
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeAndHalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Two
        {
            get
            {
                object obj = ResourceManager.GetObject("Two", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TwoAndHalf
        {
            get
            {
                object obj = ResourceManager.GetObject("TwoAndHalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UnknownAdvisor
        {
            get
            {
                object obj = ResourceManager.GetObject("UnknownAdvisor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Warning_16
        {
            get
            {
                object obj = ResourceManager.GetObject("Warning_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Warning1
        {
            get
            {
                object obj = ResourceManager.GetObject("Warning1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Zero
        {
            get
            {
                object obj = ResourceManager.GetObject("Zero", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Auto_Increment
        {
            get
            {
                return ResourceManager.GetString("Auto_Increment", resourceCulture);
            }
        }

        public static string Example
        {
            get
            {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }

        public static string Identifier_Blank_Message
        {
            get
            {
                return ResourceManager.GetString("Identifier_Blank_Message", resourceCulture);
            }
        }

        public static string Identifiers
        {
            get
            {
                return ResourceManager.GetString("Identifiers", resourceCulture);
            }
        }

        public static string InvaliStep
        {
            get
            {
                return ResourceManager.GetString("InvaliStep", resourceCulture);
            }
        }

        public static string InvalidRange_Message_CustomIdentifiers
        {
            get
            {
                return ResourceManager.GetString("InvalidRange_Message_CustomIdentifiers", resourceCulture);
            }
        }

        public static string InvalidValue
        {
            get
            {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }

        public static string Level
        {
            get
            {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }

        public static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string Start
        {
            get
            {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }

        public static string StartStopSame
        {
            get
            {
                return ResourceManager.GetString("StartStopSame", resourceCulture);
            }
        }

        public static string Step
        {
            get
            {
                return ResourceManager.GetString("Step", resourceCulture);
            }
        }

        public static string Stop
        {
            get
            {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }

        public static string Values
        {
            get
            {
                return ResourceManager.GetString("Values", resourceCulture);
            }
        }
    }
}
