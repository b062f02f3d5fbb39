/*
 * Exception types that take part in the ISerializableInfo scheme by writing and reading named
 * values through ISerializationInfo. HandledException keeps a flag that decides whether to report
 * a localized default message instead of the one given. StorageException adds a file name that
 * cannot be set to null.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Kernos;

namespace Ralsanex.Catalog.Optical.Model
{
	
	public class HandledException : Exception, ISerializableInfo
	{
        /// <summary>
        /// True when the exception was built with no message or with a null one; Message then
        /// returns the resource text.
        /// </summary>
        private bool defaultMessage;
	    
		public HandledException()
		{
		    defaultMessage = true;
		}
		
		public HandledException(string message)
			: base(message)
		{
		    if (message == null) 
            {
                defaultMessage = true;
            }
		}

        public HandledException(string message, Exception inner)
			: base(message, inner)
		{
		    if (message == null) 
            {
                defaultMessage = true;
            }
		}
		
		/// <summary>
		/// Only the flag is read back here; this constructor passes nothing to the base Exception,
		/// so it does not restore the base message.
		/// </summary>
		protected HandledException(ISerializationInfo info, StreamingContext context)
		{ 	
			if(info == null)
			{
				throw new ArgumentNullException("info");
			}
			
		    defaultMessage = info.GetBoolean("defaultMessage");
		}
		
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if(info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			// The key "defaultMessage" must match the one read in the protected constructor.
			info.AddValue("defaultMessage", defaultMessage);
		}
		
		
        protected bool DefaultMessage
        {
            get
            {
                return defaultMessage;
            }
			set
			{
				defaultMessage = value;
			}
        }
		
		public override string Message
	    {
	      get
	      {
			if(defaultMessage)
			{
	        	return Resources.MessageHandledException;
			}
			else
			{
				return base.Message;
			}
	      }
	    }
	}
	
	public class StorageException : HandledException
	{
		private string filename = string.Empty;
		
		public StorageException()
		{ 	
		}
		
		public StorageException(string message)
			: base(message)
		{ 
		}
		
        public StorageException(string message, Exception inner)
			: base(message, inner)
		{
		}
		
		/// <summary>
		/// A null message still turns on the default message through the base constructor; a null
		/// filename throws.
		/// </summary>
		public StorageException(string message, string filename)
			: base(message)
		{
			if(filename == null)
			{
				throw new ArgumentNullException("filename");
			}
			
			this.filename = filename; 
		}
		
		protected StorageException(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if(info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			// Reads the same "filename" key that GetObjectData writes after the base values.
			filename = info.GetString("filename");
		}

		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if(info == null)
			{
				throw new ArgumentNullException("info");
			}
				
			base.GetObjectData (info, context);
			info.AddValue("filename", filename);
		}
		
        public string Filename
        {
            get
            {
                return filename;
            }
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException();
				}
				
				filename = value;
			}
        }
	}
}
