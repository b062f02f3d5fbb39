/*
 * Writes timestamped text lines to a file that it reuses as a ring: a 6-byte header stores the
 * number of lines written since the last wrap, and once that count passes 5000 writing starts
 * again just after the header. Setting Filename opens the file, reads the count and seeks past
 * that many lines so logging resumes where it stopped. Each LogError call goes through WriteToFile
 * and Write and then rewrites the header, and Close stores the count and releases the file.
 * Failures are kept in ErrorMsg and not thrown.
 */
using System;
using System.IO;

namespace UpdateManager.Definitions
{
    public class DebugFileLogger
    {
        /// <summary>
        /// When a write finds the counter above this value it wraps to the first line; the file is
        /// not shortened, so new lines overwrite older bytes in place.
        /// </summary>
        private const long MAXFILE_LINE		= 5000;
        private const char LF				= '\n';
        private const char CR				= '\r';
        /// <summary>
        /// Header size: the Int32 count (4 bytes) plus CR and LF, which BinaryWriter's default
        /// UTF-8 encoding writes as one byte each.
        /// </summary>
        private const int  COUNTER_OFFSET   = 6;

        private BinaryWriter	m_BinWriter;
        private BinaryReader    m_BinReader;
        private FileStream		m_File;
        private string 			m_strError;
        private string 			m_strUserName;
        /// <summary>
        /// The value stored in the header, which also tells MoveTo_LineCounter how many lines to
        /// skip on reopening.
        /// </summary>
        private int				m_iLineCounter;
        private string          m_strFileName;
        
        public DebugFileLogger()
        {
            m_File			= null;
            m_BinWriter		= null;
            m_BinReader     = null;
            m_strUserName 	= "";
            m_strFileName   = "";
            m_iLineCounter	= 0;
            m_strError		= "";
        }
        
        ~DebugFileLogger()
        {
            Close();
        }

        public string ErrorMsg
        {
            get { return(m_strError); }
        }

        public string UserName
        {
            get { return(m_strUserName);  }
            set { m_strUserName = value;  }
        }

        public string Filename
        {
            get { return(m_strFileName);  }
            set
            {
                m_strFileName 	= value;
                // The previous file is closed first so its count is saved; an empty name leaves
                // the logger closed.
                Close();
                try
                {
                    if (m_strFileName.Length > 0)
                    {
                        m_File			= new FileStream(m_strFileName,FileMode.OpenOrCreate);
                        m_BinWriter 	= new BinaryWriter(m_File);
                        m_BinReader     = new BinaryReader(m_File);
                        // On a new file, or one shorter than 4 bytes, ReadInt32 fails, the error
                        // is kept and the count starts at 0.
                        m_iLineCounter  = ReadLineCounter();
                        // Writing the count back creates the header on a new file; since the
                        // position was 0, SetLineCounter leaves it just past the header at offset
                        // 6.
                        SetLineCounter(m_iLineCounter);
                        // Skips the header and that many lines, so a reopened log continues after
                        // its last line instead of overwriting it.
                        MoveTo_LineCounter(m_iLineCounter);

                    }
                }
                catch(Exception e)
                {
                    m_strError 		= e.Message;
                }
            }
        }

        public void Close()
        {
            try
            {
                if(m_BinWriter != null)
                {
                    SetLineCounter(m_iLineCounter);
                    m_BinWriter.Flush();
                    m_BinWriter.Close();
                    if (m_BinReader != null)
                    {
                        m_BinReader.Close();
                    }
                    if(m_File != null)
                    {
                        m_File.Close();
                    }
                }
            }
            catch(Exception e)
            {
                m_strError = e.Message;
            }
            finally
            {
                // Clearing the fields even after a failure makes IsValid false, so later LogError
                // calls write nothing and still return true.
                m_BinWriter = null;
                m_BinReader = null;
                m_File		= null;
            }
        }

        public bool LogError(string _strVal)
        {
            return (WriteToFile(_strVal));
        }

        public bool LogError(string _strSection,string _strVal)
        {
            string strMessage   = _strSection;
            strMessage			= strMessage + " " + _strVal;

            return(WriteToFile(strMessage));
                
        }

        public bool LogError(string _strSection,Exception _ex)
        {
            string strMessage   = _strSection;
            strMessage			= strMessage + " " + _ex.Message;
            
            return(WriteToFile(strMessage));
        }

        protected bool WriteToFile(string _strData)
        {
            bool bReturn         	= true;
            try
            {
                // Each line has the form "yyyy/MM/dd HH:mm:ss user--> text" followed by CR LF.
                string strTimeDate	= DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                strTimeDate			= strTimeDate + " " + m_strUserName;
                if (IsValid())
                {
                    // Example: after 5001 lines the counter is 5001, so the next call resets it to
                    // 0, rewrites the header and seeks to offset 6 before writing.
                    if(m_iLineCounter > MAXFILE_LINE)
                    {
                        m_iLineCounter = 0;
                        SetLineCounter(m_iLineCounter);
                        MoveTo_LineCounter(m_iLineCounter);

                    }
                    strTimeDate  	= strTimeDate + "--> " + _strData;
                    bReturn			= Write(strTimeDate);
                    if(bReturn == true)
                    {
                        SetLineCounter(m_iLineCounter);
                    }
                }
            }
            catch (Exception e)
            {
                m_strError  = e.Message;
                bReturn 	= false;
            }
            return(bReturn);
        }

        protected bool Write(string _strData)
        {
            bool bReturn 		= true;
            try
            {
                // ASCII encoding gives one byte per character and turns any non-ASCII character
                // into '?'.
                System.Text.ASCIIEncoding	asciiEncoding	= new System.Text.ASCIIEncoding();
                byte[] byteStrArray 						= asciiEncoding.GetBytes(_strData);

                m_BinWriter.Write(byteStrArray,0,byteStrArray.Length);
                m_BinWriter.Write(CR);
                m_BinWriter.Write(LF);
                m_iLineCounter++;
            }
            catch (Exception e)
            {
                bReturn 	= false;
                m_strError	= e.Message;
            }
            return(bReturn);
        }

        protected bool IsValid()
        {
            if((m_BinWriter != null) | (m_File != null))
            {
                return(true);
            }
            return(false);
        }

        protected void MoveTo_LineCounter(int _iLineNumber)
        {
            Seek(COUNTER_OFFSET);
            try
            {
                for (int iLine = 0; iLine < _iLineNumber; iLine++)
                {
                    byte bC = 0;
                    while (bC != LF)
                    {
                        bC = m_BinReader.ReadByte();
                    }
                }
            }
            catch (Exception e)
            {
                // A file holding fewer lines than the count ends in an end-of-stream error, which
                // is only recorded, leaving the position at the end of the file.
                m_strError = e.Message;
            }
            finally
            {
            }
        }

        protected int ReadLineCounter()
        {
            int iReturn = 0;
            try
            {
                Seek(0);
                iReturn = m_BinReader.ReadInt32();
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            finally
            {
            }
            return (iReturn);
        }

        protected void SetLineCounter(int _iVal)
        {
            try
            {
                // The position is saved and restored so the header update does not move where the
                // next line goes; a saved position of 0 is not restored, leaving the stream just
                // after the header.
                long lPos = m_File.Position;
                Seek(0);
                m_BinWriter.Write(_iVal);
                m_BinWriter.Write(CR);
                m_BinWriter.Write(LF);
                if (lPos > 0)
                {
                    Seek(lPos);
                }

            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            finally
            {
           }
        }

        protected bool Seek(long _lPos)
        {
            try
            {
                m_File.Seek(_lPos, SeekOrigin.Begin);
                return (true);
            }
            catch (Exception e)
            {
                m_strError = e.Message;
            }
            finally
            {
            }
            return (false);
        }
    }
}
