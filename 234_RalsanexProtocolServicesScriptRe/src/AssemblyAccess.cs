using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;

using Microsoft.VisualBasic;
using Microsoft.JScript;

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	/// <summary>
	/// The Assembly Access class provides the compile time operation required to scan the
	/// compiled assembly for generating the script edit variables.  This class is used
	/// by the edit page to build all the required parameters and structures used when
	/// creating and editing a line of code within the Script Recorder.
	/// </summary>
	public sealed class ScriptLineEdit
	{
		private Assembly	assembly		= null;
		private string		assemblyName	= String.Empty;
		private ArrayList	baseTypes		= null;
		private Random		varGenerator	= null;

		
		/// <summary>
		/// Provides constructor which instantiates the variable generator for this class.  This class
		/// is used to provide seed values when attempting to create variable extenders used as a 
		/// iteration marker within the script if using the script recorder iteration feature.
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="baseTypeNameFilter"></param>
		public ScriptLineEdit(string assemblyName, string[] baseTypeNameFilter)
		{
			// Attempte to load the desired assembly.
			assembly = Assembly.LoadFrom(assemblyName);
			// Check the available types for the assembly
			Type[] types = assembly.GetTypes();
			// Nothing in this block runs for an assembly with no types, so baseTypes stays null
			// and assemblyName keeps its empty default.
			if (types.Length > 0)
			{
				// compare the type available with the name filter provided for
				// the server development using the ScriptRecorder.
				if (baseTypeNameFilter != null && baseTypeNameFilter.Length > 0) {
					// Only exact, case-sensitive matches on the short type name count, so the same
					// name in two namespaces adds both types to baseTypes.
					foreach (Type typeT in types) 
					{
						bool validBaseTypeFound = false;
						foreach (string baseTypeName in baseTypeNameFilter) {
							if (typeT.Name.Equals(baseTypeName)) {
								validBaseTypeFound = true;
								break;
							}
						}
						if (validBaseTypeFound) 
						{
							// baseTypes is created lazily, so it stays null when no filter name
							// matches any type, and GetTypes then lists every public type as if no
							// filter were given.
							if (baseTypes == null) {
								baseTypes = new ArrayList(baseTypeNameFilter.Length);
							}
							baseTypes.Add(typeT);
						}
					}
				}
				// The name kept here is the namespace of the last type GetTypes returned, which
				// may be null for a type in the global namespace.
				this.assemblyName = types[types.Length-1].Namespace;
			}
			// Casting Ticks to int keeps only the low 32 bits, so the seed changes between
			// instances created at different moments.
			varGenerator = new Random((int) DateTime.Now.Ticks);
		}
		
		/// <summary>
		/// Provides method for retrieving the valid core class types that are public for the 
		/// opened assembly.  The core class types are native core types that the ScriptRecorder
		/// will use for scanning for available types when invoked to generate a script element.
		/// </summary>
		/// <returns></returns>
		public TypeData[] GetTypes()
		{
			// Search for class types that inherit from main assembly base types.
			Type[] types = assembly.GetTypes();
			TypeData[] typeList = null; 
			// A non-null baseTypes means the constructor matched at least one filter name, so only
			// public subclasses of those types are listed.
			if (baseTypes != null) {
				// specialized and setup cache for the possible range of assembly types.
				ArrayList typeListing = new ArrayList(types.Length);
				for (int index = 0; index < types.Length; ++index) 
				{
					bool valid = false;
					foreach (Type baseType in baseTypes) 
					{
						// IsSubclassOf is false for the base type itself, so the matched base
						// types never appear in this list.
						if (types[index].IsSubclassOf(baseType)
							&& types[index].IsPublic) 
						{
							valid = true;
							break;
						}
					}
					if (valid) 
					{
						TypeData item = new TypeData(types[index]);
						typeListing.Add(item);
					}
				}
				typeList = new TypeData[typeListing.Count];
				typeListing.CopyTo(typeList);
			} 
			else 
			{
				// use all the types for building listing
				ArrayList typeListing = new ArrayList(types.Length);
				for (int index = 0; index < types.Length; ++index) 
				{
					// With no usable filter every public top-level type is listed; IsPublic is
					// false for nested types, so those are always left out.
					if (types[index].IsPublic) 
					{
						TypeData item = new TypeData(types[index]);
						typeListing.Add(item);
					}
				}
				typeList = new TypeData[typeListing.Count];
				typeListing.CopyTo(typeList);
			}
			return typeList;
		}

		/// <summary>
		/// This method is used for returning the known methods in an object instance.  This method
		/// has an extra parameter which specifies if known methods from the object type be removed
		/// from the resulting listing.
		/// </summary>
		/// <param name="memberType">Specifies the System.Type to search for all known methods.</param>
		/// <param name="nativeOnly">False, extended object, true, native object type.</param>
		/// <returns>MethodData[] array of MethodData meta objects.</returns>
		public MethodData[] GetMethods(Type memberType, bool nativeOnly)
		{
			// build the listing of member methods for the type provided.
			MethodInfo[] methods	= memberType.GetMethods();
			// This comparer is built but never passed to a sort, so the listing keeps the order
			// returned by Type.GetMethods.
			IComparer comparer		= new MethodComparer();

			// create caching area and filter registered methods.
			ArrayList listing = new ArrayList(methods.Length);
			for (int index=0; index < methods.Length; index++) 
			{
				bool validType = true;
				// Event accessors are dropped from the listing, while property get_ and set_
				// accessors stay and are labelled by MethodData.
				if (methods[index].IsSpecialName) 
				{
					if (methods[index].Name.StartsWith("add_") 
						|| methods[index].Name.StartsWith("remove_")) 
					{
						validType = false;
					}
				}
				if (!methods[index].IsPublic) validType = false;
				// With nativeOnly set, inherited methods are removed by comparing the declaring
				// type's full name with memberType's.
				if (nativeOnly && !memberType.FullName.Equals(methods[index].DeclaringType.FullName)) 
				{
					validType = false;
				}
				if (validType) 
				{
					MethodData data = new MethodData(methods[index]);
					listing.Add(data);
				}
			}
			MethodData[] arrMethods = new MethodData[listing.Count];
			listing.CopyTo(arrMethods); 
			return arrMethods;
		}

		/// <summary>
		/// Used to return information on assembly type's method.
		/// </summary>
		/// <param name="method"></param>
		/// <returns></returns>
		public ParameterData[] GetParameters(MethodInfo method)
		{
			// The result is null, not an empty array, when the method takes no parameters, so
			// callers must check for null.
			ParameterData[] parameters = null;
			ParameterInfo[] methodParams = method.GetParameters();
			if (methodParams.Length > 0) {
				parameters = new ParameterData[methodParams.Length];
				for (int index=0; index < methodParams.Length; index++) 
				{
					parameters[index] = new ParameterData(methodParams[index]);
				}
			}
			return parameters;
		}

		/// <summary>
		/// This method is used for returning the known values from an enumeration type provided.
		/// </summary>
		/// <param name="typeEnum">Specifies the System.Type that is being searched for 
		/// values held within its enumeration.</param>
		/// <returns>EnumData[] array of EnumData meta objects.</returns>
		public EnumData[] GetEnums(Type typeEnum)
		{
			EnumData[] enumerations = null;
			if (typeEnum.IsEnum) 
			{
				FieldInfo[] fields = typeEnum.GetFields();
				// The first public field on an enum type is taken as a non-value entry and
				// skipped, so N values give an array of N entries. A non-enum type returns null.
				enumerations = new EnumData[fields.Length-1];
				for (int index = 1; index < fields.Length; index++) 
				{
					enumerations[index-1] = new EnumData(fields[index]);
				}
			}
			return enumerations;
		}

		/// <summary>
		/// This method is used by the script recorder to obtain valid field information
		/// as the enumerations are held in a FieldInfo class.
		/// </summary>
		/// <param name="typeEnum"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public FieldInfo GetEnumValueInfo(Type typeEnum, int index)
		{
			FieldInfo fieldInfo = null;
			if (typeEnum.IsEnum) 
			{
				FieldInfo[] fields = typeEnum.GetFields();
				// The pre-increment turns the caller's index into the index of the field array, in
				// step with GetEnums skipping field zero; index 0 gives field 1.
				fieldInfo = fields[++index];
			}
			return fieldInfo;
		}

		/// <summary>
		/// This method is used to generate a native object method call based on the parameters
		/// provided in the recorder user interface.  This method provides the Script
		/// Recorder with the neccessary information to generate a complete line of
		/// script, in the language pack selected.
		/// </summary>
		/// <param name="languagePack">Script language pack being used.</param>
		/// <param name="typeName">Name of the type owning the method.</param>
		/// <param name="memberName">Name of the member.</param>
		/// <param name="castTypeName">If specified, this is the type name used
		/// when casting the return value of the method.</param>
		/// <param name="memberVarName">If specifyd, this is the variable name
		/// used when calling the method.</param>
		/// <param name="arguments">Argument list required by the method to match
		/// the calling convention required by the object type.</param>
		/// <param name="returnVarName">Name of the variable that the return value 
		/// will be saved to.</param>
		/// <returns>A line of script with the method invocation arguments, written
		/// in the selected language pack syntax.</returns>
		public string GenerateMethodCall(string languagePack, string typeName, 
			string memberName, string castTypeName, string memberVarName, 
			object[] arguments, out string returnVarName)
		{
			CodeStatement codeStatement = null;
			CodeExpression[] code = null;
			
			// Passing true makes a missing type name throw TypeLoadException rather than return
			// null.
			Type objectType = assembly.GetType(typeName, true);
			// Overloads of memberName are told apart by the number of arguments supplied; the
			// lookup by name alone is used when no overload has that count.
			MethodInfo methodInfo = null;
			int argCount = (arguments == null) ? 0 : arguments.Length;
			foreach (MethodInfo candidate in objectType.GetMethods())
			{
				if (candidate.Name == memberName && candidate.GetParameters().Length == argCount)
				{
					methodInfo = candidate;
					break;
				}
			}
			if (methodInfo == null) methodInfo = objectType.GetMethod(memberName);
			// The variable name is made before the statement kind is known, so it is drawn from
			// the generator even for void calls that never declare it.
			returnVarName = GenerateUniqueVarName(methodInfo.ReturnType.Name + "_");
			CodeVariableReferenceExpression targetVariable = 
				new CodeVariableReferenceExpression(memberVarName);
			code = ConstructArgs(arguments);
			CodeMethodInvokeExpression invoke =
				new CodeMethodInvokeExpression(targetVariable, methodInfo.Name, code);
			// A non-empty cast type name takes priority over every other branch, including void
			// and property setter methods.
			if (castTypeName.Length > 0) 
			{
				// setup a variable declaration statement assigned to a cast expression
				string castName = castTypeName;
				// GetType without throwOnError returns null for an unknown name, and the cast
				// expression then uses the type name as given.
				Type castType = assembly.GetType(castName);
				codeStatement = new CodeVariableDeclarationStatement(
					castName, returnVarName, 
					(castType != null) ? new CodeCastExpression(castType, invoke)
						: new CodeCastExpression(castName, invoke));
			} 
			else if (methodInfo.ReturnType.Equals(typeof(void))) 
			{
				// For a property setter code[0] is the value assigned, so a setter called with no
				// arguments fails at this index.
				if (methodInfo.IsSpecialName && methodInfo.Name.StartsWith("set_")) 
				{
					// setup a property set method.
					codeStatement = new CodeAssignStatement(
						new CodePropertyReferenceExpression(targetVariable, 
						methodInfo.Name.Substring(4)), code[0]);
				} 
				else 
				{
					codeStatement = new CodeExpressionStatement(
						new CodeMethodInvokeExpression(targetVariable, methodInfo.Name, code));
				}
			} 
			else if (methodInfo.IsSpecialName && methodInfo.Name.StartsWith("get_")) 
			{
				// setup a variable declaration statement and wrap with property reference
				// to insert get process functionality.
				codeStatement =
					new CodeVariableDeclarationStatement(
					methodInfo.ReturnType.Name, returnVarName, 
					new CodePropertyReferenceExpression(targetVariable, 
					methodInfo.Name.Substring(4)));
			} 
			else 
			{
				// setup a variable declaration statement and assign the return
				// of the method invocation.
				codeStatement =
					new CodeVariableDeclarationStatement(
					methodInfo.ReturnType.Name, returnVarName, 
					invoke);
			}
			// generate the code and return the value.
			string lineOfCode = GenerateCodeStatement(languagePack, codeStatement);
			return lineOfCode;
		}

		/// <summary>
		/// Interface filter delegate declaration used for determining registered interface types.
		/// </summary>
		/// <param name="typeObj">Specifies the System.Type provided for comparison.</param>
		/// <param name="criteriaObj">Specifies the criteria used for comparison.  This types
		/// <see cref="System.String"/></param>
		/// <returns>True, match found, false, match not found.</returns>
		private static bool MyInterfaceFilter(Type typeObj, Object criteriaObj) 
		{
			// The comparison uses the ToString form of both arguments, so a criteria string must
			// match the type's full name exactly.
			if (typeObj.ToString() == criteriaObj.ToString())
				return true;
			else
				return false;
		}

		/// <summary>
		/// Generates a for iteration code using the script recorder settings that
		/// were set within the initial page.
		/// </summary>
		/// <param name="languagePack"></param>
		/// <param name="collectionVarName"></param>
		/// <param name="iterationVarName"></param>
		/// <returns></returns>
		private string GenerateIteration(string languagePack, string collectionVarName, out string iterationVarName) 
		{
			// generate the iteration statement and reassign the member cells to the edit control
			// fields as the GUID has changed for this instance.
			string lineOfCode = String.Empty;
			// The counter is declared on its own line before the loop because
			// CodeIterationStatement only takes a statement for its init step.
			iterationVarName = GenerateUniqueVarName("iter_");
			CodeStatement initIteration = new CodeVariableDeclarationStatement(
				typeof(int), iterationVarName, null);
			lineOfCode = GenerateCodeStatement(languagePack, initIteration) + Environment.NewLine;
			CodeStatement startIteration = new CodeAssignStatement(
				new CodeVariableReferenceExpression(iterationVarName),
				new CodePrimitiveExpression(1));
			// The loop runs from 1 while the counter is less than or equal to the variable given
			// by collectionVarName, so that variable holds the upper bound used as the index
			// limit.
			CodeBinaryOperatorExpression checkIteration = new CodeBinaryOperatorExpression(
				new CodeVariableReferenceExpression(iterationVarName),
				CodeBinaryOperatorType.LessThanOrEqual,
				new CodeVariableReferenceExpression(collectionVarName));
			CodeStatement incrementIteration = new CodeAssignStatement(
				new CodeVariableReferenceExpression(iterationVarName),
				new CodeBinaryOperatorExpression(
				new CodeVariableReferenceExpression(iterationVarName),
				CodeBinaryOperatorType.Add,
				new CodePrimitiveExpression(1)));
			CodeIterationStatement iterationStatement = new CodeIterationStatement(
				startIteration,
				checkIteration,
				incrementIteration,
				new CodeVariableDeclarationStatement(typeof(object), 
				GenerateUniqueVarName("Object_"),
				new CodeIndexerExpression(
				new CodeVariableReferenceExpression(collectionVarName), 
				new CodeVariableReferenceExpression(iterationVarName))),
				new CodeCommentStatement("Insert your code here ...")
				);
			lineOfCode += GenerateCodeStatement(languagePack, iterationStatement);
			return lineOfCode;
		}
		
		/// <summary>
		/// This method is used to obtain the code providers available to the script recorder.
		/// </summary>
		/// <param name="languagePack">Specifies the key to the language pack that is being
		/// as requested for script generation.</param>
		/// <param name="statement">Specifies the code statement to be written out.</param>
		/// <returns>Text of generated code in specified language.</returns>
		private string GenerateCodeStatement(string languagePack, CodeStatement statement) 
		{
			CodeDomProvider provider = null;
			string codegen = "";
			switch (languagePack)
			{
				case "VB":
					provider = new VBCodeProvider();
					break;
				case "C#":
					provider = new Microsoft.CSharp.CSharpCodeProvider();
					break;
				case "JScript":
					provider = new JScriptCodeProvider();
					break;
				// C++ has no provider here and takes the same exception path as any unknown
				// language name.
				case "C++":
				default:
					throw new CodeProviderNotFoundException(null,languagePack);
			}
			ICodeGenerator generator = provider.CreateGenerator();
			
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				using (IndentedTextWriter tw = new IndentedTextWriter(writer))
				{
					// Generate source code using the code generator.
					generator.GenerateCodeFromStatement(statement, writer, new CodeGeneratorOptions());
					codegen = writer.ToString().Trim();
				}
			}
			return codegen;
		}
		
		/// <summary>
		/// Generates a unique variable name for use with the script recorder grid line entry.
		/// Each time a variable is requested, the index is incremented in a unique fashion.
		/// </summary>
		/// <param name="baseVarName">Base name to extend with unique naming.</param>
		/// <returns>value in the format: baseVarName + unique value.</returns>
		private string GenerateUniqueVarName(string baseVarName) 
		{
			// An empty base name falls back to returnValue. Next(1, 99999) gives 1 to 99998, so
			// names are random and can repeat, e.g. iter_4821 twice.
			return ((baseVarName.Length == 0) ? "returnValue" : baseVarName) 
				+ varGenerator.Next(1, 99999).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// This method is used to generate the collection of parameters that were
		/// supplied with the member method call.  This method converts the object[] parameter
		/// to an array of CodeExpressions that can then be placed within the CodeMethodInvokeExpression
		/// Arguments property.
		/// </summary>
		/// <param name="inArgs">Specifies all the arguments that are supplied to the method
		/// when used by the invocation operation.</param>
		/// <returns>CodeExpression[] method generation object array.</returns>
		private CodeExpression[] ConstructArgs( object[] inArgs ) 
		{
			// A null argument list yields an empty expression array, so the call is generated with
			// no arguments.
			if (inArgs == null) 
			{
				return new CodeExpression[0];
			}

			// set the indexes of the arguments to resizable numbers.
			int numElements = inArgs.Length;
			CodeExpression[] csInExpr = new CodeExpression[numElements];

			// set up code expression objects (language independence)
			for (int index=0; index < numElements; index++) 
			{
				// Value types, strings and null become literals; for example, the int 5 is written
				// as 5 and the string a as a quoted literal.
				if ( inArgs[index] is ValueType || inArgs[index] is string 
					|| inArgs[index] == null )
				{
					// check and determine if native type or needs to be converted to string
					csInExpr[index] = new CodePrimitiveExpression(inArgs[index]);

				} 
				else if (inArgs[index] is FieldInfo) 
				{
					// Set the reference formats based on the Enum value type selected.
					FieldInfo finfo = (FieldInfo) inArgs[index];
					// An enum value chosen through GetEnumValueInfo is emitted as a type reference
					// such as Namespace.Enum.Value.
					csInExpr[index] = new CodeTypeReferenceExpression(
						finfo.FieldType.FullName + "." + finfo.Name);
				} 
				else 
				{
					// Any other object is emitted as a variable named by its ToString result.
					csInExpr[index] 
						= new CodeVariableReferenceExpression(inArgs[index].ToString());
				}
			}
			return csInExpr;
		}

	} // end of class

	/// <summary>
	/// Class used for data storage of a valid base type used in a script scan element.
	/// </summary>
	public class TypeData
	{
		public readonly string Name;
		public readonly string FullName;
		public readonly Type TypeRef;
		internal TypeData(Type type) 
		{
			this.TypeRef = type;
			Name = type.Name;
			FullName = type.FullName;
		}

		/// <summary>
		/// Overriden for providing proper ToString for ComboBox.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Name;
		}
	}

	/// <summary>
	/// Class used for data store associated with method information.
	/// </summary>
	public class MethodData
	{
		public readonly string Name;
		public readonly string TypeName;
		public readonly bool IsSpecialName;
		public readonly MethodInfo MethodInfoRef;

		private readonly string friendlyName;
		internal MethodData(MethodInfo info)
		{
			this.MethodInfoRef = info;
			this.Name = info.Name;
			this.TypeName = info.DeclaringType.FullName;
			this.IsSpecialName = info.IsSpecialName;
			this.friendlyName = info.Name;
			// Accessors are shown as the property name plus [Get] or [Set]; for example, get_Count
			// is shown as Count [Get].
			if (info.IsSpecialName)
			{
				if (info.Name.StartsWith("get_"))
				{
					this.friendlyName = info.Name.Substring(4) + " [Get]";
				}
				else if (info.Name.StartsWith("set_"))
				{
					this.friendlyName = info.Name.Substring(4) + " [Set]";
				}
			}
		}

		public override string ToString()
		{
			return this.friendlyName;
		}
	}

	/// <summary>
	/// Class used for data storage of information regarding a method parameter.
	/// </summary>
	public class ParameterData
	{
		public readonly string Name;
		public readonly string TypeName;
		public readonly ParameterInfo ParameterInfoRef;
		internal ParameterData(ParameterInfo param) 
		{
			ParameterInfoRef = param;
			this.Name = param.Name;
			this.TypeName = param.ParameterType.Name;
		}

		public override string ToString()
		{
			return this.Name;
		}
	}

	/// <summary>
	/// Class used for data storage of information regarding an enumeration value.
	/// </summary>
	public class EnumData 
	{
		public readonly string Name;
		public readonly string TypeName;
		public readonly FieldInfo FieldInfoRef;
		internal EnumData(FieldInfo info) 
		{
			this.FieldInfoRef = info;
			this.Name = info.Name;
			this.TypeName = info.FieldType.Name;		
		}
		
		public override string ToString()
		{
			return this.Name;
		}
	}


	/// <summary>
	/// The MethodComparer class provides a CLI.IComparer interface handler to
	/// assist with the collation of the arrMethods scanner objects.
	/// </summary>
	internal class MethodComparer:IComparer 
	{
		/// <summary>
		/// Compares two MethodData items, ordering them by declaring type name
		/// and then by their display name.
		/// </summary>
		/// <param name="x">Object one to test: MethodData objects.</param>
		/// <param name="y">Object two to test: MethodData objects.</param>
		/// <returns>-1, smaller in index or collation order can be found, 0 objects are
		/// same, 1, larger value found in index or collation order.</returns>
		public int Compare(object x, object y)
		{
			// first check references.
			if ((x == null) && (y == null)) 
			{
				return 0;
			}
			if (x == null) 
			{
				return -1;
			}
			if (y == null) 
			{
				return 1;
			}
			MethodData itemX = (MethodData) x;
			MethodData itemY = (MethodData) y;
			// Items equal only when display name, declaring type and special-name flag all match,
			// so a method and a property accessor with the same display name and type get no
			// further tiebreak.
			if (itemX.ToString() == itemY.ToString()
				&& itemX.TypeName == itemY.TypeName
				&& itemX.IsSpecialName == itemY.IsSpecialName)  
			{
				return 0;
			}
			if (itemX.TypeName == itemY.TypeName) 
			{
				return itemX.ToString().CompareTo(itemY.ToString());
			}
			return itemX.TypeName.CompareTo(itemY.TypeName);
		}
	}

} // end of namespace
