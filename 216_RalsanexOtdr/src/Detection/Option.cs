using System;
using System.Reflection;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Wraps an option so that its state can be serialized and its typed form restored afterwards.
    /// </summary>
    [Serializable()]
    public class Option : Ralsanex.Kernos.Platform.Option
    {
        /// <summary>
        /// These fields hold a snapshot of the wrapped option so a restored wrapper can answer even
        /// when its type cannot be loaded.
        /// </summary>
        private bool status;
        private string id;
        private int optionIndex;
        private bool visible;
        private string typeName;
        /// <summary>
        /// The typed option is not saved; after deserialization it is rebuilt lazily from typeName
        /// by TypedOption.
        /// </summary>
        [NonSerialized()]
        private Ralsanex.Kernos.Platform.Option typedOption;
        /// <summary>
        /// Also not saved, so a restored wrapper tries to rebuild the typed option exactly once.
        /// </summary>
        [NonSerialized()]
        private bool loadTypedDone;

        /// <summary>
        /// The argument must not be null, since each property is read from it immediately.
        /// </summary>
        internal Option ( Ralsanex.Kernos.Platform.Option typedOption )
        {
            this.typedOption = typedOption;
            this.status = typedOption.Status;
            this.id = typedOption.ID;
            this.optionIndex = typedOption.OptionIndex;
            this.visible = typedOption.Visible;
            // The assembly qualified name lets Type.GetType find the type again in a later
            // process.
            this.typeName = typedOption.GetType ().AssemblyQualifiedName;
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="Option"/> class from the specified <see
        /// cref="ISerializationInfo"/> or raises an exception.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> from which a new instance of <see
        /// cref="Option"/> is initialized.</param>
        /// <param name="context">The destination for this deserialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        protected Option ( ISerializationInfo info, StreamingContext context ) : base ( info, context )
        {
            if ( info == null )
                throw new ArgumentNullException ( "info" );

            // All five entries are read in one try, so a missing entry keeps that field and every
            // later one at its default.
            try
            {
                status = info.GetBoolean ( "status" );
                id = info.GetString ( "id" );
                optionIndex = info.GetInt32 ( "optionIndex" );
                visible = info.GetBoolean ( "visible" );
                typeName = info.GetString ( "typeName" );
            }
            catch ( SerializationException )
            {
            }
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="ISerializationInfo"/> with information about
        /// the current instance.
        /// </summary>
        /// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null (Nothing in Visual Basic)</exception>
        [CLSCompliant ( false )]
        public override void GetObjectData ( ISerializationInfo info, StreamingContext context )
        {
            base.GetObjectData ( info, context );

            info.AddValue ( "status", status );
            info.AddValue ( "id", id );
            info.AddValue ( "optionIndex", optionIndex );
            info.AddValue ( "visible", visible );
            info.AddValue ( "typeName", typeName );
        }

        #endregion

        protected override void CloneReferenceMembers ()
        {
            base.CloneReferenceMembers ();

            // Platform.Option is used as ICloneable here, and the clone gets its own copy of the
            // typed option.
            ICloneable cloneable = typedOption;
            if ( cloneable != null )
                typedOption = (Ralsanex.Kernos.Platform.Option) cloneable.Clone ();
        }

        /// <summary>
        /// Gets the description of this option.
        /// </summary>
        public override string Description
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                if ( option != null )
                    return option.Description;

                // With no typed option there is no saved text to fall back on, so an empty string
                // is returned.
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the name of this option.
        /// </summary>
        public override string Name
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                if ( option != null )
                    return option.Name;

                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the identifier of this option.
        /// </summary>
        public override string ID
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                // Each read refreshes the snapshot field, so a later serialization stores the
                // latest typed value.
                if ( option != null )
                    id = option.ID;

                return id;
            }
        }

        /// <summary>
        /// Gets the index of the option.
        /// </summary>
        public override int OptionIndex
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                if ( option != null )
                    optionIndex = option.OptionIndex;

                return optionIndex;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if the option is activated.
        /// </summary>
        public override bool Status
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                if ( option != null )
                    status = option.Status;

                return status;
            }
        }

        /// <summary>
        /// Gets a boolean indicating if GUI visibility.
        /// </summary>
        public override bool Visible
        {
            get
            {
                Ralsanex.Kernos.Platform.Option option = TypedOption;
                if ( option != null )
                    visible = option.Visible;

                return visible;
            }
        }

        /// <summary>
        /// Updates the status of this Option.
        /// </summary>
        public override void UpdateStatus ()
        {
        }

        /// <summary>
        /// Gets the assembly qualified name of the wrapped option type.
        /// </summary>
        public string TypeName
        {
            get
            {
                return typeName;
            }
        }

        /// <summary>
        /// Gets the wrapped option, creating it from its type name on first access if needed.
        /// </summary>
        public Ralsanex.Kernos.Platform.Option TypedOption
        {
            get
            {
                // The flag stops repeated reflection lookups when the type or constructor is
                // missing and typedOption stays null.
                if ( typedOption == null && !loadTypedDone )
                {
                    // Passing false means a type that cannot be found gives null instead of an
                    // exception.
                    Type type = Type.GetType ( typeName, false );
                    if ( type != null )
                    {
                        // Looks for a constructor, public or not, that takes this wrapper type as
                        // its only argument; types without one leave typedOption null.
                        ConstructorInfo constructor = type.GetConstructor ( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof ( Option ) }, null );
                        if ( constructor != null )
                            typedOption = (Ralsanex.Kernos.Platform.Option) constructor.Invoke ( new object[] { this } );
                    }

                    loadTypedDone = true;
                }

                return typedOption;
            }
        }

        /// <summary>
        /// Returns the wrapped option when the specified option is a wrapper, otherwise the option itself.
        /// </summary>
        /// <param name="option">The option to convert.</param>
        public static Ralsanex.Kernos.Platform.Option ToTypedOption ( Ralsanex.Kernos.Platform.Option option )
        {
            Ralsanex.Kernos.Platform.Option ret = option;

            // Options that are not wrappers, or wrappers with no typed option, are returned as
            // they are.
            Option wrapper = option as Option;
            if ( wrapper != null )
            {
                Ralsanex.Kernos.Platform.Option typed = wrapper.TypedOption;
                if ( typed != null )
                    ret = typed;
            }

            return ret;
        }

        internal bool GetStatus ()
        {
            // Returns the stored field without the refresh that the Status property does from the
            // typed option.
            return status;
        }
    }
}
