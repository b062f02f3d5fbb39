/*
 * Loads and saves one object graph of TData as a file using a BinaryFormatter. Types that
 * implement ISerializableInfo go through a private surrogate instead of any ISerializable support
 * of their own. The formatter is built once per repository, with that surrogate and a binder from
 * GetBinder, and every load and save reuses it. Saving writes a temporary file beside the target
 * and replaces the target only after serialization has finished, so an exception while serializing
 * leaves the existing file untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    public abstract class BinaryRepository<TData> where TData : class
    {
        /// <summary>
        /// Shared by every LoadData and SaveData call on this repository and configured once in the
        /// constructor.
        /// </summary>
        private readonly BinaryFormatter formatter;

        #region Constructor

        protected BinaryRepository()
        {
            formatter = new BinaryFormatter()
            {
                SurrogateSelector = new BinarySurrogate(),
                Binder = GetBinder()
            };
        }

        /// <summary>
        /// Called from the base constructor, so an override runs before the subclass constructor
        /// body has set any of its own fields. The default binder is OltsStorage.Binder.
        /// </summary>
        protected virtual SerializationBinder GetBinder()
        {
            return new OltsStorage.Binder();
        }
        #endregion

        #region Serialization/Deserialization

        /// <summary>
        /// Throws FileNotFoundException for a null, empty or missing path before anything is
        /// opened. Otherwise it opens the file read-only and delegates to the stream overload.
        /// </summary>
        public TData LoadData(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                throw new FileNotFoundException();

            TData model;
            using (Stream dataStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                model = LoadData(dataStream);
                dataStream.Close();
            }

            return model;
        }

        /// <summary>
        /// The deserialized root is cast to TData, so a stream whose root is another type throws
        /// InvalidCastException.
        /// </summary>
        public TData LoadData(Stream dataStream)
        {
            var model = (TData)formatter.Deserialize(dataStream);

            return model;
        }

        /// <summary>
        /// With createDir false and a missing directory, creating the temporary file fails before
        /// anything is written.
        /// </summary>
        public void SaveData(TData data, string filePath, bool createDir)
        {
            string dir = Path.GetDirectoryName(filePath);
            // The temporary file sits in the target's directory, so the final File.Move is a
            // rename within one volume.
            string temporaryFilePath = Path.Combine(dir, Guid.NewGuid().ToString());

            try
            {
                if (createDir && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // Failures here are swallowed inside the helper, so the save continues whether or
                // not the rights were granted.
                RepositoryHelper.TryAllowFullControlOnDirectory(dir);

                // WriteThrough asks the OS to put the data on disk instead of leaving it in a
                // cache before the file is moved into place.
                using (Stream dataStream = new FileStream(temporaryFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.WriteThrough))
                {
                    formatter.Serialize(dataStream, data);
                    dataStream.Flush();
                    dataStream.Close();
                }

                // File.Move does not overwrite an existing file, so the old target is removed
                // first.
                FileErrorHandler.DeleteFile(filePath);
                File.Move(temporaryFilePath, filePath);
            }
            finally
            {
                // After a successful move the temporary path no longer exists; this cleanup
                // matters when serialization or the move threw.
                FileErrorHandler.DeleteFile(temporaryFilePath);
            }

        }

        /// <summary>
        /// Handles every ISerializableInfo type itself. It wraps SerializationInfo in a
        /// SerializationInfoWrapper and calls the type's own GetObjectData, or its
        /// (ISerializationInfo, StreamingContext) constructor when loading.
        /// </summary>
        private class BinarySurrogate : System.Runtime.Serialization.SurrogateSelector, System.Runtime.Serialization.ISerializationSurrogate
        {
            public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                       // Any other type falls back to the base selector, which has no surrogates
                       // registered here.
                       if (typeof(ISerializableInfo).IsAssignableFrom(type))
                {
                    selector = this;
                    return this;
                }
                else
                    return base.GetSurrogate(type, context, out selector);
            }

            /// <summary>
            /// Caches the deserialization constructor for each type. A null entry records that a
            /// type has none, so the reflection lookup runs only once per type.
            /// </summary>
            private readonly Dictionary<Type, System.Reflection.ConstructorInfo> _ctors = new Dictionary<Type, System.Reflection.ConstructorInfo>();

            private static readonly Type[] ConstructorTypes = new[]
		        {
			        typeof(ISerializationInfo), typeof(StreamingContext)
		        };

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter), System.Diagnostics.DebuggerNonUserCode]
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                ((ISerializableInfo)obj).GetObjectData(new SerializationInfoWrapper(info), context);
            }

            /// <summary>
            /// The formatter passes an instance that is allocated but not yet constructed. The
            /// matching constructor is run on that same object, and null is returned when the type
            /// has no such constructor.
            /// </summary>
            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                Type objType = obj.GetType();
                System.Reflection.ConstructorInfo ctor = null;

                if (this._ctors.ContainsKey(objType))
                    ctor = _ctors[objType];
                else
                {
                    ctor = objType.GetConstructor(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, ConstructorTypes, null);
                    this._ctors[objType] = ctor;
                }

                if (ctor == null)
                    return null;

                // ConstructorInfo.Invoke with a target object runs the constructor on the existing
                // instance instead of allocating a new one.
                ctor.Invoke(obj, new object[] { new SerializationInfoWrapper(info), context });
                return obj;
            }
        }

        #endregion
    }
}
