namespace Ralsanex.Kernos
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security;

	using IRegistryFile = Ralsanex.Kernos.SerializationInfoRegistryFile.IRegistryFile;

	using IPropertyBag = Ralsanex.Kernos.SerializationInfoRegistryFile.IPropertyBag;
	using IRegistryFile2 = Ralsanex.Kernos.SerializationInfoRegistryFile.IRegistryFile2;
	using IRegistryPropertyBag = Ralsanex.Kernos.SerializationInfoRegistryFile.IRegistryPropertyBag;
	using IPersistPropertyBag = Ralsanex.Kernos.SerializationInfoRegistryFile.IPersistPropertyBag;
	using IClassFactory2 = Ralsanex.Kernos.SerializationInfoRegistryFile.IClassFactory2;
	using LICINFO = Ralsanex.Kernos.SerializationInfoRegistryFile.LICINFO;

	/// <summary>Emulates the <c>SerializationInfo</c> class using a file that is stored on-disk in a manner that is mostly private. This file can be used in most cases that a <c>SerializationInfo</c> class is used, including passing it as an output parameter to the <c>GetObjectData</c> method. The fact that it is stored on-disk means you are no longer restricted by memory limitations for large data files and less information needs to be stored in memory.</summary>
	[CLSCompliant(false)]
	public sealed class SerializationInfoRegistryFile : ISerializationInfo, IDisposable
	{
		#region GUIDs

		private const string IRegistryFileGuid = "F5CEE3E9-9B7D-466C-B249-B4C20E23F28D";
		private const string IRegistryFile2Guid = "966BC58C-5286-4FA1-92F4-56EEBDCD3A9A";
		private const string RegistryFileCoClassGuid = "E1E888AD-EF70-495D-8FF0-0FDC7DF466D8";
		private const string IRegistryPropertyBagGuid = "3BB8E693-71D5-4FD2-94E3-D4F5767199AF";
		private const string IClassFactory2Guid = "B196B28F-BAB4-101A-B69C-00AA00341D07";

		#endregion

		#region COM Interfaces

		#region IRegistryFile

		/// <summary>Emulates the <c>RegistryFile</c> COM object.</summary>
		[ComVisible(true), CLSCompliant(false), Guid(IRegistryFileGuid), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IRegistryFile
		{
			/// <summary>release the current tree and load a new one from the file</summary>
			[DispId(1)]
			void Load(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);

			/// <summary>save just the release tree to the file</summary>
			[DispId(2)]
			void Save(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool compress);

			/// <summary>save the release tree to the file, then load the preview information</summary>
			[DispId(4)]
			void LoadPreview(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);

			/// <summary>save both the release and the preview information to the file</summary>
			[DispId(5)]
			void SaveWithPreview(string filename, [In, MarshalAs(UnmanagedType.IUnknown)]object registryFile);

			/// <summary>read arbitrary data from the tree, or here are interfaces if necessary</summary>
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Struct)]
			object ReadData(string path, string tag, [In, MarshalAs(UnmanagedType.Struct)]object defaultData);

			/// <summary>write arbitrary data to the tree, or here are interfaces if necessary</summary>
			/// <remarks>You should never write anything beyond BSTRs and ByteArrays, longers,
			/// doubles, booleans, Dates, and nulls in the current version.</remarks>
			[DispId(7)]
			void WriteData(string path, string tag, [In, MarshalAs(UnmanagedType.Struct)] object data);

			/// <summary>get an integer (long) from the tree</summary>
			[DispId(8)]
			int ReadLong(string path, string tag, int defaultData);

			/// <summary>store an integer (long) in the tree</summary>
			[DispId(9)]
			void WriteLong(string path, string tag, int data);

			/// <summary>get a double (64-bit floating-point) from the tree</summary>
			[DispId(10)]
			double ReadDouble(string path, string tag, double defaultData);

			/// <summary>store a double (64-bit floating-point) in the tree</summary>
			[DispId(11)]
			void WriteDouble(string path, string tag, double data);

			/// <summary>get a BSTR (UNICODE string) from the tree</summary>
			[DispId(12)]
			string ReadBSTR(string path, string tag, string defaultData);

			/// <summary>store a BSTR (UNICODE string) in the tree</summary>
			[DispId(13)]
			void WriteBSTR(string path, string tag, string data);

			/// <summary>Get a ByteArray from the tree. Due to the difficulty of passing 
			/// a single-dimensional array of bytes through COM, this function is defined as
			/// taking only a path and a tag as input and returning the requested byte array
			/// as output. In particular, it does not take a defaultData input as the other "Read" functions.</summary>
			[DispId(14)]
			byte[] ReadBytes(string path, string tag);

			/// <summary>store a ByteArray in the tree. Due to the difficulty of passing 
			/// a single-dimensional array of bytes through COM, this function is defined as
			/// taking a path, tag, and a byte array as input.</summary>
			[DispId(15)]
			void WriteBytes(string path, string tag, [In]byte[] data);

			/// <summary>remove an entire folder from the tree</summary>
			[DispId(16)]
			void DeletePath(string path);

			/// <summary>remove a tag/data pair from the tree</summary>
			[DispId(17)]
			void DeleteTag(string path, string tag);

			/// <summary>reset the object to empty</summary>
			[DispId(18)]
			void Clear();

			/// <summary>Loads a file from a memory location. Buffer is
			/// just treated as if it was a file that was just loaded. If sucessful,
			/// then the internal file name is set to NULL and the new data is not saved
			/// to any file, nor will it be. If <c>readOnly</c> is <c>true</c> then no writes can be
			/// performed on the load registry file, when anything that would change the tree in memory
			/// is attempted, you will get an error and the tree in memory will  remain unchanged.</summary>
			[DispId(19)]
			void LoadFromMemory([In]byte[] buffer, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);
			
			/// <summary>Saves a file to a memory location. Buffer is treated as if it was a file next to save to. If <c>compress</c> is set to <c>false</c> then the data is
			/// not compressed. This allows you to make a copy of the current RegistryFile in memory without worrying about the hard-disk slowing down performance, etc.</summary>
			[DispId(20)]
			void SaveToMemory(out byte[] buffer, [MarshalAs(UnmanagedType.VariantBool)]bool compress);

			/// <summary>Get info about all of the sub-components of a single node of the tree (folder only).
			/// index is 0-based index of which sub-component of the current path to query for. nodeType tells what type of data this is and
			/// name is the name of the sub-component. If the index is invalid (does not exit) the return is false (meaning the enumeration is complete).</summary>
			[CLSCompliant(false)]
			[DispId(21)]
			bool InfoComponentGet(string path, uint index, out string name, out NodeType nodeType);

			/// <summary>Gets the last error that was encountered by the RegistryFile, not including the error that
			/// is reported by the COMException, this can be used if the COMException does not provide enough
			/// information. This is set back to 0 if there were no errors the last time the RegistryFile
			/// object attempted an operation.</summary>
			[DispId(22)]
			int GetLastSystemError();
		}

		#endregion

		#region IRegistryFile2

		/// <summary>Emulates the <c>RegistryFile</c> COM object.</summary>
		[ComVisible(true), CLSCompliant(false), Guid(IRegistryFile2Guid), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IRegistryFile2
		{
			/// <summary>release the current tree and load a new one from the file</summary>
			[DispId(1)]
			void Load(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);

			/// <summary>save just the release tree to the file</summary>
			[DispId(2)]
			void Save(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool compress);

			/// <summary>save the release tree to the file, then load the preview information</summary>
			[DispId(4)]
			void LoadPreview(string filename, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);

			/// <summary>save both the release and the preview information to the file</summary>
			[DispId(5)]
			void SaveWithPreview(string filename, [In, MarshalAs(UnmanagedType.IUnknown)]object registryFile);

			/// <summary>read arbitrary data from the tree, or here are interfaces if necessary</summary>
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Struct)]
			object ReadData(string path, string tag, [In, MarshalAs(UnmanagedType.Struct)]object defaultData);

			/// <summary>write arbitrary data to the tree, or here are interfaces if necessary</summary>
			/// <remarks>You should never write anything beyond BSTRs and ByteArrays, longers,
			/// doubles, booleans, Dates, and nulls in the current version.</remarks>
			[DispId(7)]
			void WriteData(string path, string tag, [In, MarshalAs(UnmanagedType.Struct)] object data);

			/// <summary>get an integer (long) from the tree</summary>
			[DispId(8)]
			int ReadLong(string path, string tag, int defaultData);

			/// <summary>store an integer (long) in the tree</summary>
			[DispId(9)]
			void WriteLong(string path, string tag, int data);

			/// <summary>get a double (64-bit floating-point) from the tree</summary>
			[DispId(10)]
			double ReadDouble(string path, string tag, double defaultData);

			/// <summary>store a double (64-bit floating-point) in the tree</summary>
			[DispId(11)]
			void WriteDouble(string path, string tag, double data);

			/// <summary>get a BSTR (UNICODE string) from the tree</summary>
			[DispId(12)]
			string ReadBSTR(string path, string tag, string defaultData);

			/// <summary>store a BSTR (UNICODE string) in the tree</summary>
			[DispId(13)]
			void WriteBSTR(string path, string tag, string data);

			/// <summary>Get a ByteArray from the tree. Due to the difficulty of passing 
			/// a single-dimensional array of bytes through COM, this function is defined as
			/// taking only a path and a tag as input and returning the requested byte array
			/// as output. In particular, it does not take a defaultData input as the other "Read" functions.</summary>
			[DispId(14)]
			byte[] ReadBytes(string path, string tag);

			/// <summary>store a ByteArray in the tree. Due to the difficulty of passing 
			/// a single-dimensional array of bytes through COM, this function is defined as
			/// taking a path, tag, and a byte array as input.</summary>
			[DispId(15)]
			void WriteBytes(string path, string tag, [In]byte[] data);

			/// <summary>remove an entire folder from the tree</summary>
			[DispId(16)]
			void DeletePath(string path);

			/// <summary>remove a tag/data pair from the tree</summary>
			[DispId(17)]
			void DeleteTag(string path, string tag);

			/// <summary>reset the object to empty</summary>
			[DispId(18)]
			void Clear();

			/// <summary>Loads a file from a memory location. Buffer is
			/// just treated as if it was a file that was just loaded. If sucessful,
			/// then the internal file name is set to NULL and the new data is not saved
			/// to any file, nor will it be. If <c>readOnly</c> is <c>true</c> then no writes can be
			/// performed on the load registry file, when anything that would change the tree in memory
			/// is attempted, you will get an error and the tree in memory will  remain unchanged.</summary>
			[DispId(19)]
			void LoadFromMemory([In]byte[] buffer, [MarshalAs(UnmanagedType.VariantBool)]bool readOnly);
			
			/// <summary>Saves a file to a memory location. Buffer is treated as if it was a file next to save to. If <c>compress</c> is set to <c>false</c> then the data is
			/// not compressed. This allows you to make a copy of the current RegistryFile in memory without worrying about the hard-disk slowing down performance, etc.</summary>
			[DispId(20)]
			void SaveToMemory(out byte[] buffer, [MarshalAs(UnmanagedType.VariantBool)]bool compress);

			/// <summary>Get info about all of the sub-components of a single node of the tree (folder only).
			/// index is 0-based index of which sub-component of the current path to query for. nodeType tells what type of data this is and
			/// name is the name of the sub-component. If the index is invalid (does not exit) the return is false (meaning the enumeration is complete).</summary>
			[CLSCompliant(false)]
			[DispId(21)]
			bool InfoComponentGet(string path, uint index, out string name, out NodeType nodeType);

			/// <summary>Gets the last error that was encountered by the RegistryFile, not including the error that
			/// is reported by the COMException, this can be used if the COMException does not provide enough
			/// information. This is set back to 0 if there were no errors the last time the RegistryFile
			/// object attempted an operation.</summary>
			[DispId(22)]
			int GetLastSystemError();
	
			/// <summary>Gets the last size that was loaded from memory. This is reset to 0 if LoadFromMemory fails, or if
			/// no memory has yet been loaded.</summary>
			[DispId(23)]
			int GetLastLoadFromMemorySize();
		}

		#endregion

		#region IRegistryPropertyBag

		[ComVisible(true), Guid(IRegistryPropertyBagGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), CLSCompliant(false)]
		public interface IRegistryPropertyBag
		{
			IRegistryFile RegistryFile { get; set; }
			string Path { get; set; }
		}

		#endregion

		#region IPropertyBag

		/// <summary>Traditional interface for property bags that store and read data. Generally used as a byte bucket.</summary>
		[ComVisible(true), ComImport, Guid("55272A00-42CB-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPropertyBag
		{
			/// <summary>Reads a property.</summary>
			/// <param name="propertyName">Name of the property to read.</param>
			/// <param name="value">Value to read.</param>
			/// <param name="errorLog">Unused.</param>
			/// <returns>Zero (0) if successful, an error code if not.</returns>
			[PreserveSig]
			int Read([In, MarshalAs(UnmanagedType.LPWStr)] string propertyName, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object value, [In, MarshalAs(UnmanagedType.IUnknown)] object errorLog);

			/// <summary>Writes a property.</summary>
			/// <param name="propertyName">Name of the property to write.</param>
			/// <param name="value">Value to write.</param>
			void Write([In, MarshalAs(UnmanagedType.LPWStr)] string propertyName, [In, MarshalAs(UnmanagedType.Struct)] ref object value);
		}

		#endregion

		#region IPersistPropertyBag

		[ComVisible(true), ComImport, Guid("37D84F60-42CB-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IPersistPropertyBag
		{
			Guid GetClassID();

			void InitNew();

			void Load(IPropertyBag propertyBag, [In, MarshalAs(UnmanagedType.IUnknown)] object errorLog);
			void Save(IPropertyBag propertyBag, [MarshalAs(UnmanagedType.Bool)] bool clearDirty, [MarshalAs(UnmanagedType.Bool)] bool saveAllProperties);
		}

		#endregion

		#region IClassFactory2

		[ComVisible(true), CLSCompliant(false), Guid(IClassFactory2Guid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IClassFactory2
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			object CreateInstance([In, MarshalAs(UnmanagedType.Interface)] object unused, [In]ref Guid iid);

			void LockServer([MarshalAs(UnmanagedType.Bool)] bool @lock);

			void GetLicInfo([In, Out] ref LICINFO licInfo);

			string RequestLicKey(uint reserved);

			[return: MarshalAs(UnmanagedType.Interface)]
			object CreateInstanceLic([In, MarshalAs(UnmanagedType.Interface)] object unknownOuter, [In, MarshalAs(UnmanagedType.Interface)] object unknownReserved, [In] ref Guid iid, [In] string licenseKey);
		}

		#endregion

		#region LICINFO

		[CLSCompliant(false)]
		public struct LICINFO
		{
			uint cbLicInfo;

			int runtimeKeyAvailable;

			int licenseVerified;
		}

		#endregion

		#region NodeType

		[ComVisible(true)]
		public enum NodeType
		{
			/// <summary>The sub-component is a folder, i.e. it will have sub-items of its own.</summary>
			Folder = 0,
			/// <summary>The sub-component is a signed 32-bit integer.</summary>
			Long = 1,
			/// <summary>The sub-component is a byte array.</summary>
			Byte = 2,
			/// <summary>The sub-component is a 64-bit floating point number.</summary>
			Double = 3,
			/// <summary>The sub-component is a WideChar string (BSTR is a synonym for WideChar string).</summary>
			Unicode = 4
		}
		#endregion

		#endregion //COM Interfaces

		#region Fields

		private IRegistryFile registryFile;
		private IRegistryFile registryFilePreview;
		private IPropertyBag propertyBag;
		private string assemblyName;
		private string fullTypeName;
		private readonly SerializationInfoRegistryFile.TypeResolver typeResolver;
		private bool releaseRegistryFile;
		private bool usePreview;
		private IRegistryFile registryFileUsed;

		/// <summary>The complete path to the branch used to store all information.</summary>
		private string path;

		#endregion

		#region Constructors

		public SerializationInfoRegistryFile(string path)
		{
			Guid iid = new Guid(IRegistryFileGuid);
			Guid clsid = new Guid(RegistryFileCoClassGuid);
			Guid cfIid = new Guid(IClassFactory2Guid);
			IClassFactory2 cf2 = (IClassFactory2)SafeNativeMethods.CoGetClassObject(ref clsid, SafeNativeMethods.CLSCTX.CLSCTX_ALL, IntPtr.Zero, ref cfIid);
			this.releaseRegistryFile = true;
			const string RegistryFileLicenseKey = "927130641";
			this.registryFile = (IRegistryFile)cf2.CreateInstanceLic(null, null, ref iid, RegistryFileLicenseKey);
			this.registryFilePreview = (IRegistryFile)cf2.CreateInstanceLic(null, null, ref iid, RegistryFileLicenseKey);
			this.registryFileUsed = this.registryFile;
			typeResolver = new TypeResolver(this.registryFile);
			IRegistryPropertyBag propertyBag = typeResolver.CreateRegistryPropertyBag();
			propertyBag.Path = path;
			propertyBag.RegistryFile = this.registryFile;
			this.propertyBag = (IPropertyBag)propertyBag;
			this.path = path;
		}

		public SerializationInfoRegistryFile(string path, IRegistryFile registryFile, IRegistryFile registryFilePreview, TypeResolver typeResolver)
		{
			if (registryFile == null)
			{
				throw new ArgumentNullException("registryFile");
			}

			if (registryFilePreview == null)
			{
				throw new ArgumentNullException("registryFilePreview");
			}

			this.registryFile = registryFile;
			this.registryFilePreview = registryFilePreview;
			this.registryFileUsed = this.registryFile;

			if (typeResolver == null)
			{
				this.typeResolver = new TypeResolver(this.registryFile);
			}
			else
			{
				this.typeResolver = typeResolver;
			}

			IRegistryPropertyBag propertyBag = this.typeResolver.CreateRegistryPropertyBag();
			propertyBag.Path = path;
			propertyBag.RegistryFile = this.registryFile;
			this.propertyBag = (IPropertyBag)propertyBag;
			this.path = path;
		}

		#endregion

		#region Properties

		/// <summary>Returns the release RegistryFile as an interface.</summary>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public IRegistryFile RegistryFile
		{
			get
			{
				if (registryFile == null)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}
				else
				{
					return registryFile;
				}
			}
		}

		/// <summary>Returns the preview RegistryFile as an interface.</summary>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public IRegistryFile RegistryFilePreview
		{
			get
			{
				if (registryFilePreview == null)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}
				else
				{
					return registryFilePreview;
				}
			}
		}

		/// <summary>Returns the RegistryFilePropertyBag as an interface.</summary>
		public IPropertyBag PropertyBag
		{
			get
			{
				if (propertyBag == null)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}
				else
				{
					return propertyBag;
				}
			}
		}

		/// <summary>Returns the saved path of this SerializationInfoRegistryFile.</summary>
		public string Path
		{
			get
			{
				if (registryFile == null)
				{
					throw new ObjectDisposedException(GetType().FullName);
				}
				else
				{
					return path;
				}
			}
		}

		/// <summary>Returns the TypeResolver. If it is not specified in the constructor then this
		/// function creates a default one.</summary>
		public TypeResolver Resolver
		{
			get { return typeResolver; }
		}

		/// <summary>Returns/sets the flag indicating which RegistryFile (release or preview) is being used.</summary>
		/// <remarks>True = preview.</remarks>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed when this property is set.</exception>
		public bool UsePreview
		{
			get
			{
				return this.usePreview;
			}
			set
			{
				if (propertyBag == null)
				{
					throw new ObjectDisposedException(this.GetType().FullName);
				}

				if (this.usePreview != value)
				{
					IRegistryPropertyBag regPropertyBag = (IRegistryPropertyBag)propertyBag;
					if (value)
					{
						regPropertyBag.RegistryFile = this.registryFilePreview;
						registryFileUsed = registryFilePreview;
					}
					else
					{
						regPropertyBag.RegistryFile = this.registryFile;
						registryFileUsed = registryFile;
					}

					this.usePreview = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>Saves this <c>SerializationInfoRegistryFile</c> to the file specified as the <c>fileName</c> including both the release and preview.</summary>
		/// <param name="fileName">The name of the file other than which this object is currently set to store.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>fileName</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public void Save(string fileName)
		{
			if(fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			if(registryFile == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			try
			{
				registryFile.SaveWithPreview(fileName, registryFilePreview);
			}
			catch(Exception)
			{
				int lastError = registryFile.GetLastSystemError();

				if(lastError != 0)
				{
					// If we got an error from above and GetLastSystemError != 0 then we know that lastError is the code the caused the error.
					Marshal.ThrowExceptionForHR(ConvertWin32ToHR(lastError));
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>Loads a release file specified as the <c>fileName</c> parameter. It will throw an exception if the release file is not valid.</summary>
		/// <param name="fileName">The name of the release data file.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>fileName</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public void Load(string fileName)
		{
			if(fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			if(registryFile == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			try
			{
				registryFile.Load(fileName, false);
			}
			catch(Exception)
			{
				int lastError = registryFile.GetLastSystemError();

				if(lastError != 0)
				{
					// If we got an error from above and GetLastSystemError != 0 then we know that lastError is the code the caused the error.
					Marshal.ThrowExceptionForHR(ConvertWin32ToHR(lastError));
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>Loads a preview from a file specified as a parameter and does not read in the release file at all.</summary>
		/// <param name="fileName">The name of the release data file.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>fileName</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if the preview object has been disposed.</exception>
		public void LoadPreview(string fileName)
		{
			if(fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}

			if(registryFilePreview == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			try
			{
				registryFilePreview.LoadPreview(fileName, false);
			}
			catch(Exception)
			{
				int lastError = registryFilePreview.GetLastSystemError();

				if(lastError != 0)
				{
					// If we got an error from above and GetLastSystemError != 0 then we know that lastError is the code the caused the error.
					Marshal.ThrowExceptionForHR(ConvertWin32ToHR(lastError));
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>Used to save the release system memory model into the stream along with the preview system using SaveToMemory.</summary>
		/// <param name="stream">The <c>Stream</c> in which to store the registry model.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>stream</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public void Save(Stream stream)
		{
			Save(stream, true);
		}

		/// <summary>Used to save the release system memory model into the stream along with the preview system using SaveToMemory.
		/// pass true to saveWithPreview if you want to use the preview as the item included in the saved information.</summary>
		/// <param name="stream">The <c>Stream</c> in which to store the registry model.</param>
		/// <param name="saveWithPreview">Indicates whether or not the preview registry file should also be stored into the stream along with the release registry information.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>stream</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public void Save(Stream stream, bool saveWithPreview)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			if (registryFile == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			if (saveWithPreview)
			{
				byte[] memPreview;
				registryFilePreview.SaveToMemory(out memPreview, true);
				stream.Write(memPreview, 0, memPreview.Length);
			}

			byte[] memRelease;
			registryFile.SaveToMemory(out memRelease, true);
			stream.Write(memRelease, 0, memRelease.Length);
		}

		/// <summary>Used to load the release system memory model from the stream along with the
		/// preview system using LoadFromMemory.</summary>
		/// <param name="stream">The <c>Stream</c> to read from.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>stream</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if this object has been disposed.</exception>
		public void Load(Stream stream)
		{
			Load(stream, 0L);
		}

		/// <summary>Used to load the release system memory model from the stream along with the
		/// preview system using LoadFromMemory.</summary>
		/// <param name="stream">The <c>Stream</c> to read from.</param>
		/// <param name="size">The size of the <c>stream</c> to read from.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>stream</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ObjectDisposedException">Thrown if this object has been disposed.</exception>
		public void Load(Stream stream, long size)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			if (registryFile == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			if (size <= 0)
			{
				size = stream.Length;
			}

			byte[] memStream = new byte[size];
			int totalRead = 0;
			while (totalRead < memStream.Length)
			{
				int bytesRead = stream.Read(memStream, totalRead, memStream.Length - totalRead);
				if (bytesRead <= 0)
				{
					break;
				}

				totalRead += bytesRead;
			}
			//read in the preview portion of the stream.
			registryFilePreview.LoadFromMemory(memStream, false);

			IRegistryFile2 rf2 = registryFilePreview as IRegistryFile2;
			int curSize;
			if (rf2 != null)
			{
				curSize = rf2.GetLastLoadFromMemorySize();
			}
			else
			{
				byte[] previewMem;
				registryFilePreview.SaveToMemory(out previewMem, true);
				curSize = previewMem.Length;
			}

			//Make sure that there is more data available and load it in case the default
			//behaviour was to only save the preview.
			if ((memStream.Length - curSize) <= 0)
			{
				//default case is not to store the release. In this case, swap the two.
				IRegistryFile regTemp = registryFile;
				registryFile = registryFilePreview;
				registryFilePreview = regTemp;
				registryFilePreview.Clear();
				registryFileUsed = usePreview ? registryFilePreview : registryFile;
				((IRegistryPropertyBag)propertyBag).RegistryFile = registryFileUsed;
			}
			else
			{
				//load the remaining data as the release.
				byte[] memRelease = new byte[memStream.Length - curSize];
				Buffer.BlockCopy(memStream, curSize, memRelease, 0, memRelease.Length);
				registryFile.LoadFromMemory(memRelease, false);
			}
		}

		#endregion

		#region ISerializationInfo

		#region Properties

		/// <summary>Provides easy access to the name of the assembly containing the serialized type.</summary>
		public string AssemblyName
		{
			get { return assemblyName; }
			set { assemblyName = value; }
		}

		/// <summary>Provides easy access to the fully-qualified name of the type to serialize.</summary>
		public string FullTypeName
		{
			get { return fullTypeName; }
			set { fullTypeName = value; }
		}

		/// <summary>The number of members is not supported by this object.</summary>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		public int MemberCount
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		#region AddValue Overloads

		/// <summary>Adds a Boolean value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, bool value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value ? 1 : 0);
		}

		/// <summary>Adds a Byte value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, byte value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds a Char value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, char value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds a DateTime value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, DateTime value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object obj = value;
			propertyBag.Write(name, ref obj);
		}

		/// <summary>Adds a Decimal value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, decimal value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			int[] ints = Decimal.GetBits(value);
			byte[] bytes = new byte[ints.Length * 4];
			Buffer.BlockCopy(ints, 0, bytes, 0, bytes.Length);

			object obj = bytes;
			propertyBag.Write(name, ref obj);
		}

		/// <summary>Adds a Double value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, double value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteDouble(path, name, value);
		}

		/// <summary>Adds a 16-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, short value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds a 32-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, int value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds a 64-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, long value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object obj = BitConverter.GetBytes(value);
			propertyBag.Write(name, ref obj);
		}

		/// <summary>Adds a value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, Object value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			if (value != null)
			{
				Type type = value.GetType();

				if (type.IsArray)
				{
					#region Array

					Array array = (Array)value;
					Type elementType = type.GetElementType();

					if (elementType.IsValueType)// if it is an array that contains only primitives, we can handle this in a special way.
					{
						#region ValueType Element Array

						if (elementType.Equals(typeof(Guid)))
						{
							Guid[] guids = (Guid[])value;
							byte[] bytes = new byte[guids.Length * 16];
							for (int i = 0; i < guids.Length; i++)
							{
								byte[] guidBytes = guids[i].ToByteArray();
								Buffer.BlockCopy(guidBytes, 0, bytes, i * 16, 16);
							}

							value = bytes;
						}
						else if (elementType.Equals(typeof(TimeSpan)))
						{
							TimeSpan[] spans = (TimeSpan[])value;
							byte[] bytes = new byte[spans.Length * 8];
							for (int i = 0; i < spans.Length; i++)
							{
								byte[] timeSpanBytes = BitConverter.GetBytes(spans[i].Ticks);
								Buffer.BlockCopy(timeSpanBytes, 0, bytes, i * 8, 8);
							}

							value = bytes;
						}
						else if (elementType.Equals(typeof(DateTime)))
						{
							DateTime[] dates = (DateTime[])value;
							byte[] bytes = new byte[dates.Length * 8];
							for (int i = 0; i < dates.Length; i++)
							{
								byte[] dateBytes = BitConverter.GetBytes(dates[i].Ticks);
								Buffer.BlockCopy(dateBytes, 0, bytes, i * 8, 8);
							}

							value = bytes;
						}
						else
						{
							byte[] values = new byte[Buffer.ByteLength(array)];
							Buffer.BlockCopy(array, 0, values, 0, values.Length);
							value = values;
						}

						propertyBag.Write(name, ref value);

						#endregion //ValueType Element Array
					}
					else
					{
						#region Reference Type Element Array

						using(SerializationInfoRegistryFile childRegistryFile = new SerializationInfoRegistryFile(Path + "\\" + name, registryFile, registryFilePreview, typeResolver))
						{
							childRegistryFile.UsePreview = this.UsePreview;
							int count = array.Length;
							childRegistryFile.AddValue("count", count);	//write the number of elements in the array.
							for (int i = 0; i < count; i++)
							{
								object curValue = array.GetValue(i);
								childRegistryFile.AddValue("item" + i.ToString(CultureInfo.InvariantCulture), curValue);
							}
						}

						#endregion //Reference Type Element Array
					}

					#endregion //Array
				}
				else if(value is string)
				{
					#region String

					propertyBag.Write(name, ref value);

					#endregion //String
				}
				else if (type.IsValueType)
				{
					#region ValueType

					if (value is Guid)
					{
						Guid v = (Guid)value;
						value = v.ToByteArray();
						propertyBag.Write(name, ref value);
					}
					else if (value is TimeSpan)
					{
						TimeSpan v = (TimeSpan)value;
						object val = BitConverter.GetBytes(v.Ticks);
						propertyBag.Write(name, ref val);
					}
					else
					{
						propertyBag.Write(name, ref value);
					}

					#endregion //ValueType
				}
				else
				{
					#region Reference Type Element

					using (SerializationInfoRegistryFile childRegistryFile = new SerializationInfoRegistryFile(Path + "\\" + name, registryFile, registryFilePreview, typeResolver))
					{
						childRegistryFile.UsePreview = usePreview;
						if (Marshal.IsComObject(value))
						{
							IPersistPropertyBag per = (IPersistPropertyBag)value;

							Guid guid = per.GetClassID();
							childRegistryFile.AddValue("CLSID", guid.ToByteArray());
							per.Save(childRegistryFile.PropertyBag, false, true);
						}
						else
						{
							Guid guid = typeResolver.GetGuidFromType(type);
							childRegistryFile.AddValue("CLSID", guid.ToByteArray());
							childRegistryFile.SetType(type);

							if (type.Equals(typeof(Version)))
							{
								Version version = (Version)value;
								childRegistryFile.AddValue("major", version.Major);
								childRegistryFile.AddValue("minor", version.Minor);
								childRegistryFile.AddValue("build", version.Build);
								childRegistryFile.AddValue("revision", version.Revision);
							}
							else
							{
								ISerializableInfo ser = (ISerializableInfo)value;
								StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);
								ser.GetObjectData(childRegistryFile, context);
							}
						}
					}

					#endregion //Reference Type Element
				}
			}
		}

		/// <summary>Adds a signed byte value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public void AddValue(string name, sbyte value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds a single-precision floating point value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, float value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteDouble(path, name, value);
		}

		/// <summary>Adds an unsigned 16-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public void AddValue(string name, ushort value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, value);
		}

		/// <summary>Adds an unsigned 32-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public void AddValue(string name, uint value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			registryFileUsed.WriteLong(path, name, (int)value);
		}

		/// <summary>Adds an unsigned 64-bit integer value to the serialization store with the specified name.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public void AddValue(string name, ulong value)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object obj = BitConverter.GetBytes(value);
			propertyBag.Write(name, ref obj);
		}

		/// <summary>Adds a value to the serialization store with the specified name and associated serialization type.</summary>
		/// <param name="name">The name of the new object.</param>
		/// <param name="value">The value to associate with the name.</param>
		/// <param name="type">The type of the value to associate with the name.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public void AddValue(string name, object value, Type type)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			//type is unnecessary for any of the later implementations of this function, just use the preexisting one.
			AddValue(name, value);
		}

		#endregion

		#region GetValue Overloads

		/// <summary>Returns a Boolean value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public bool GetBoolean(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToBoolean((int)val);
		}

		/// <summary>Returns a Byte value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public byte GetByte(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToByte((int)val);
		}

		/// <summary>Returns a Char value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public char GetChar(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToChar((int)val);
		}

		/// <summary>Returns a DateTime value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		public DateTime GetDateTime(string name)
		{
			object val = default(DateTime);
			ReadProperty(name, ref val);
			return DateTime.SpecifyKind((DateTime)val, DateTimeKind.Utc);
		}

		/// <summary>Returns a Decimal value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public decimal GetDecimal(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = null;
			ReadProperty(name, ref val);
			byte[] data = (byte[])val;
			int[] bits = new int[data.Length / 4];
			for (int i = 0; i < bits.Length; i++)
			{
				bits[i] = BitConverter.ToInt32(data, i * 4);
			}

			return new Decimal(bits);
		}

		/// <summary>Returns a Double value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public double GetDouble(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedDoubleMaxValue;
			ReadProperty(name, ref val);
			return (double)val;
		}

		/// <summary>Returns a 16-bit integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public short GetInt16(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToInt16((int)val);
		}

		/// <summary>Returns a 32-bit integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public int GetInt32(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return (int)val;
		}

		/// <summary>Returns a 64-bit integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public long GetInt64(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = null;
			ReadProperty(name, ref val);
			return BitConverter.ToInt64((byte[])val, 0);
		}

		/// <summary>Returns an SByte value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public sbyte GetSByte(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToSByte((int)val);
		}

		/// <summary>Returns a Single value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public float GetSingle(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedDoubleMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToSingle((double)val);
		}

		/// <summary>Returns a String value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		public string GetString(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = string.Empty;
			ReadProperty(name, ref val);
			if (val != null)
			{
				string s = val.ToString();

				if ((s != null) && (s.Length == 0))
				{
					return string.Empty;
				}
				else
				{
					return s;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>Returns a 16-bit unsigned integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public ushort GetUInt16(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			return System.Convert.ToUInt16((int)val);
		}

		/// <summary>Returns a 32-bit unsigned integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public uint GetUInt32(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = typeResolver.BoxedIntMaxValue;
			ReadProperty(name, ref val);
			byte[] bytes = BitConverter.GetBytes((int)val);
			return BitConverter.ToUInt32(bytes, 0);
		}

		/// <summary>Returns an unsigned 64-bit integer value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		[CLSCompliant(false)]
		public ulong GetUInt64(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			object val = null;
			ReadProperty(name, ref val);
			return BitConverter.ToUInt64((byte[])val, 0);
		}

		/// <summary>Retrieves a value from the store.</summary>
		/// <param name="name">The property name of the object to retrieve.</param>
		/// <param name="type">The type of the object to retrieve.</param>
		/// <returns>The object value in the store with the specified name.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <c>name</c> is a <c>null</c> reference.</exception>
		/// <exception cref="ArgumentNullException">Thrown if <c>type</c> is a <c>null</c> reference.</exception>
		public object GetValue(string name, Type type)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			if (type.IsArray)
			{
				#region Array

				Type elementType = type.GetElementType();

				if (elementType.IsValueType)
				{
					#region ValueType Element Array

					object val = null;

					ReadProperty(name, ref val, false);
				
					if (val == null)
					{
						return null;
					}

					byte[] value = (byte[])val;

					if (elementType.Equals(typeof(Guid)))
					{
						Guid[] guids = new Guid[value.Length / 16];
						byte[] bytes = new byte[16];
						for (int i = 0; i < guids.Length; i++)
						{
							Buffer.BlockCopy(value, i * 16, bytes, 0, 16);
							guids[i] = new Guid(bytes);
						}

						return guids;
					}
					else if (elementType.Equals(typeof(TimeSpan)))
					{
						TimeSpan[] spans = new TimeSpan[value.Length / 8];
						byte[] bytes = new byte[8];
						for (int i = 0; i < spans.Length; i++)
						{
							Buffer.BlockCopy(value, i * 8, bytes, 0, 8);
							spans[i] = new TimeSpan(BitConverter.ToInt64(bytes, 0));
						}

						return spans;
					}
					else if (elementType.Equals(typeof(DateTime)))
					{
						DateTime[] dates = new DateTime[value.Length / 8];
						byte[] bytes = new byte[8];
						for (int i = 0; i < dates.Length; i++)
						{
							Buffer.BlockCopy(value, i * 8, bytes, 0, 8);
							dates[i] = new DateTime(BitConverter.ToInt64(bytes, 0), DateTimeKind.Utc);
						}

						return dates;
					}
					else
					{
						Array arrayInstance = Array.CreateInstance(elementType, 1);
						arrayInstance = Array.CreateInstance(elementType, value.Length / Buffer.ByteLength(arrayInstance));
						Buffer.BlockCopy(value, 0, arrayInstance, 0, value.Length);
						
						return arrayInstance;
					}

					#endregion //ValueType Element Array
				}
				else
				{
					#region Reference Type Element Array

					using (SerializationInfoRegistryFile childRegistryFile = new SerializationInfoRegistryFile(Path + "\\" + name, registryFile, registryFilePreview, typeResolver))
					{
						childRegistryFile.UsePreview = this.UsePreview;
						object val = typeResolver.BoxedIntMaxValue;
						childRegistryFile.ReadProperty("count", ref val, false);	//read the number of elements in the array.

						if (val == null)
						{
							return null;
						}

						int count = (int)val;
						Array array = Array.CreateInstance(elementType, count);	//create the array being read from the file.
						for (int i = 0; i < count; i++)
						{
							object curValue = childRegistryFile.GetValue("item" + i.ToString(CultureInfo.InvariantCulture), typeof(object));
							array.SetValue(curValue, i);
						}

						return array;
					}

					#endregion //Reference Type Element Array
				}

				#endregion //Array
			}
			else
			{
				if (type.IsValueType)
				{
					#region ValueType

					object val = null;
					ReadProperty(name, ref val);

					if (type.Equals(typeof(Guid)))
					{
						val = new Guid((byte[])val);
					}
					else if (type.Equals(typeof(DateTime)))
					{
						val = DateTime.SpecifyKind((DateTime)val, DateTimeKind.Utc);
					}
					else if (type.Equals(typeof(TimeSpan)))
					{
						val = new TimeSpan(BitConverter.ToInt64((byte[])val, 0));
					}
					else
					{
						val = System.Convert.ChangeType(val, type, CultureInfo.InvariantCulture);
					}

					return val;

					#endregion //ValueType
				}
				else if (type.Equals(typeof(string)))
				{
					#region String

					object val = null;
					ReadProperty(name, ref val, true);
					if (val != null)
					{
						string s = val.ToString();

						if ((s != null) && (s.Length == 0))
						{
							return string.Empty;
						}
						else
						{
							return s;
						}
					}
					else
					{
						return val;
					}

					#endregion //String
				}
				else
				{
					#region Reference Type Element

					using (SerializationInfoRegistryFile childRegistryFile = new SerializationInfoRegistryFile(Path + "\\" + name, registryFile, registryFilePreview, typeResolver))
					{
						childRegistryFile.UsePreview = this.UsePreview;
						byte[] clsidBinary = (byte[])childRegistryFile.GetValue("CLSID", typeof(byte[]));
						if (clsidBinary == null)
						{
							return null;
						}

						Guid clsid = new Guid(clsidBinary);
						if (type.IsCOMObject)
						{
							Type cType = Type.GetTypeFromCLSID(clsid);
							object value = Activator.CreateInstance(cType);
							IPersistPropertyBag per = (IPersistPropertyBag)value;
							per.Load(childRegistryFile.PropertyBag, null);
							return value;
						}
						else
						{
							Type rType = typeResolver.GetTypeFromGuid(clsid);

							if (rType == null)
							{
								rType = type;
							}

							if (!type.IsAssignableFrom(rType) || (!rType.Equals(typeof(Version)) && !typeof(ISerializableInfo).IsAssignableFrom(rType)))
							{
								throw new SerializationException("Stored type \"" + rType.FullName + "\" cannot be read as \"" + type.FullName + "\".");
							}

							childRegistryFile.SetType(rType);

							if (rType.Equals(typeof(Version)))
							{
								int major = childRegistryFile.GetInt32("major");
								int minor = childRegistryFile.GetInt32("minor");
								int build = childRegistryFile.GetInt32("build");
								int revision = childRegistryFile.GetInt32("revision");
								if (build < 0)
								{
									return new Version(major, minor);
								}
								else if (revision < 0)
								{
									return new Version(major, minor, build);
								}
								return new Version(major, minor, build, revision);
							}
							else
							{
								ConstructorInfo inf = rType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeResolver.TypesSerializationInfo, null);
								StreamingContext context = new StreamingContext(StreamingContextStates.Persistence);

								object value = inf.Invoke(new object[] { childRegistryFile, context });

								//call the callback. This is especially important if the user reads in an object that
								//caused multiple SerializationInfos to get deserialized. After each gets called, we want to see
								//that they all reference each other.
								IDeserializationCallback cb = value as IDeserializationCallback;
								if (cb != null)
								{
									cb.OnDeserialization(this);
								}

								return value;
							}
						}
					}

					#endregion //Reference Type Element
				}
			}
		}

		#endregion

		#region Type Setting

		/// <summary>Allows a user to set the full name and assembly name of the object being serialized to this <c>SerializationInfo</c> object.</summary>
		/// <param name="type">The type being stored.</param>
		/// <exception cref="ArgumentNullException">Thrown if <c>type</c> is a <c>null</c> reference.</exception>
		public void SetType(Type type)
		{
			if (type == null)
			{
				throw new ArgumentNullException("type");
			}

			assemblyName = type.Assembly.FullName;
			fullTypeName = type.FullName;
		}

		#endregion

		#endregion //ISerializationInfo

		#region Miscellaneous

		#region IDispose

		/// <summary>Disposes this <c>SerializationInfoRegistryFile</c>.</summary>
		public void Dispose()
		{
			if (propertyBag != null)
			{
				Marshal.FinalReleaseComObject(propertyBag);
				propertyBag = null;
			}

			if (releaseRegistryFile)
			{
				if (registryFilePreview != null)
				{
					Marshal.FinalReleaseComObject(registryFilePreview);
					registryFilePreview = null;
				}
				if (registryFile != null)
				{
					Marshal.FinalReleaseComObject(registryFile);
					registryFile = null;
				}
			}
		}

		#endregion

		#region ReadProperty

		private void ReadProperty(string name, ref object value)
		{
			ReadProperty(name, ref value, true);
		}

		private void ReadProperty(string name, ref object value, bool throwIfNotPresent)
		{
			object oldValue = value;
			int error = propertyBag.Read(name, ref value, null);
			if ((error == 0) && (oldValue != null) && oldValue.GetType().IsValueType && oldValue.Equals(value))
			{
				object obj = true;
				object val = registryFileUsed.ReadData(this.Path, name, obj);
				if (val is bool)
				{
					error = unchecked((int)0x80070057);
				}
			}

			if (error != 0)
			{
				if (error != unchecked((int)0x80070057))
				{
					throw new COMException("RegistryFile error. Code:" + error, error);
				}
				else if (throwIfNotPresent)
				{
					throw new SerializationException("Member \"" + name + "\" not found.");
				}
				else
				{
					value = null;
				}
			}
		}
		#endregion

		#region Helper Methods

		private static int ConvertWin32ToHR(int win32Error)
		{
			if (win32Error <= 0)
			{
				return win32Error;
			}
			else
			{
				return (win32Error & 0x0000FFFF) | (7 << 16) | unchecked((int)0x80000000);
			}
		}

		#endregion

		#endregion

		#region TypeResolver

		/// <summary>The job of the <c>TypeResolver</c> is to keep two important tables. First, there is the ability
		/// to lookup the Type that corresponds to a particular GUID. Second, there is the ability to register a GUID that doesn't already exists when an
		/// unregistered type is stored. This way when the type is read again, we can add it properly to the first table.</summary>
		public sealed class TypeResolver
		{
			#region Fields

			/// <summary>Keeps track of a lookup table that tells you what type on the local machine corresponds to the
			/// registered GUID.</summary>
			private readonly Dictionary<Guid, Type> guidToTypeTable = new Dictionary<Guid, Type>();

			private readonly Type[] typesSerializationInfo = { typeof(ISerializationInfo), typeof(StreamingContext) };

			// A boxed version of the maximum allowed integer so we don't have to create it each time we pass this
			// value into RegistryFile.
			internal readonly object BoxedIntMaxValue = Int32.MaxValue;

			// A boxed version of the maximum allowed double so we don't have to create it each time we pass this
			// value into RegistryFile.
			internal readonly object BoxedDoubleMaxValue = Double.MaxValue;

			private Type registryFilePropertyBagType;

			private readonly IRegistryFile registryFile;

			#endregion

			#region Constructors

			/// <summary>Creates a new <c>TypeResolver</c> object that uses the <c>RegistryFile</c> specified
			/// by <c>registryFile</c> to model the GUIDs.</summary>
			/// <param name="registryFile">The <c>RegistryFile</c> that usese as its underlying data source.</param>
			public TypeResolver(IRegistryFile registryFile)
			{
				Guid rfpbClsid = new Guid("E9989106-B24D-4E1E-AA67-C1785419C8E1");
				registryFilePropertyBagType = Type.GetTypeFromCLSID(rfpbClsid, true);
				this.registryFile = registryFile;
			}

			#endregion

			#region Properties

			/// <summary>Returns an array of types that could work as the types for the constructor for a serialization constructor.
			/// It is always of length 2 with the first element a type of <c>ISerializationInfo</c> and the second
			/// being that of <c>System.Runtime.Serialization.StreamingContext</c>.</summary>
			internal Type[] TypesSerializationInfo
			{
				get { return typesSerializationInfo; }
			}

			#endregion

			#region Methods

			/// <summary>Gets the type on the local machine that corresponds to the specified GUID. The table
			/// is stored in the <c>RegistryFile</c> that was passed to the
			/// <c>TypeResolver</c> constructor.</summary>
			/// <param name="guid">The globally unique identifier for the type requested.</param>
			/// <returns>The type that this GUID resolved to, or returns <c>null</c> (<c>Nothing</c> in Visual Basic .Net) if the
			/// GUID does not point to a type.</returns>
			public Type GetTypeFromGuid(Guid guid)
			{
				Type type;
				if (guidToTypeTable.TryGetValue(guid, out type))
				{
					return type;
				}

				// If we get this far then we haven't found the type, it must not be in the table. Let's look up the GUID
				// just in case it was saved to disk. If it is on disk we add it to the table so that we don't do this bit of work.
				string path = "GuidToTypeTable\\" + guid.ToString();
				string assemblyName = registryFile.ReadBSTR(path, "AssemblyName", string.Empty);
				string fullName = registryFile.ReadBSTR(path, "FullTypeName", string.Empty);

				if(string.IsNullOrEmpty(assemblyName) || string.IsNullOrEmpty(fullName))
				{
					return null;
				}

				Assembly assem = Assembly.Load(assemblyName);
				type = assem.GetType(fullName);
				if (type != null)
				{
					guidToTypeTable.Add(guid, type);
				}
				
				return type;
			}

			/// <summary>Gets the GUID on the local machine that corresponds to the specified type.
			/// If no GUID exists in the <c>TypeResolver</c> registered file, then this function
			/// looks if there is a Guid attribute associated with the type. If one also does not exist
			/// then a new GUID is generated for the specified type.</summary>
			/// <param name="type">The type for which to retrieve the GUID.</param>
			/// <returns>The GUID that this type resolved to.</returns>
			/// <remarks>All <c>ISerializableInfo</c>-derived classes are guaranteed to
			/// have a GUID that will resolve to their type, however any class
			/// that does not inherit from <c>ISerializableInfo</c> is not. These class may or may not have
			/// GUIDs associated with this type. Practically, if you are serializing a class with your new
			/// serialization system, then it will always have a GUID that at least resolves to itself.
			/// If you are serializing a class from the .Net class library, that does not inherit from
			/// from <c>ISerializableInfo</c>, then it is possible that this creates
			/// a new GUID that will never directly resolve to the class being serialized. This allows you
			/// to create a modified version of the .Net class library if you happen to have the source code
			/// and not break serialization.</remarks>
			public Guid GetGuidFromType(Type type)
			{
				foreach(KeyValuePair<Guid, Type> pair in guidToTypeTable)
				{
					if (pair.Value.Equals(type))
					{
						return pair.Key;
					}
				}

				// At this point, we didn't find an registered GUID when we went through the for loop, so let's generate a new one
				// and store it in the table.

				// Check for the GUID attribute before generating a new GUID.
				object[] attributes = type.GetCustomAttributes(typeof(GuidAttribute), false);

				Guid guid;
				if(attributes.Length > 0)
				{
					GuidAttribute guidAttribute = (GuidAttribute)attributes[0];
					guid = new Guid(guidAttribute.Value);
				}
				else
				{
					// We didn't find the attribute, so create a new GUID and reserve it in this file.
					guid = Guid.NewGuid();
				}

				// Register the type under this GUID in the file and in the table.
				string path = "GuidToTypeTable\\" + guid.ToString();
				registryFile.WriteBSTR(path, "AssemblyName", type.Assembly.FullName);
				registryFile.WriteBSTR(path, "FullTypeName", type.FullName);

				guidToTypeTable.Add(guid, type);
				return guid;
			}

			/// <summary>Associates a type with a GUID. If the GUID is empty, the type's Guid attribute
			/// is used, or a new GUID is generated if the type has none.</summary>
			/// <param name="guid">The globally unique identifier for the registered type.</param>
			/// <param name="type">The type to register with the specified GUID.</param>
			public void AddType(Guid guid, Type type)
			{
				if (guid.Equals(Guid.Empty))
				{

					// Check for the GUID attribute before generating a new GUID.
					object[] attributes = type.GetCustomAttributes(typeof(GuidAttribute), false);

					if (attributes.Length > 0)
					{
						GuidAttribute guidAttribute = (GuidAttribute)attributes[0];
						guid = new Guid(guidAttribute.Value);
					}
					else
					{
						guid = Guid.NewGuid();
					}
				}
				guidToTypeTable.Add(guid, type);
			}

			#endregion

			#region Internal

			internal IRegistryPropertyBag CreateRegistryPropertyBag()
			{
				return (IRegistryPropertyBag)Activator.CreateInstance(registryFilePropertyBagType);
			}

			#endregion
		}

		#endregion
	}
}
