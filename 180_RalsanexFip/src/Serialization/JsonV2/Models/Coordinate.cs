using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Coordinate of an imperfection
	/// </summary>
	[DataContract(Name = "Coordinate")]
	[Serializable]
	public struct Coordinate 
	{
		/// <summary>
		/// No member carries DataMemberAttribute while the type has DataContractAttribute, so a
		/// data contract serializer writes none of these fields.
		/// </summary>
		private Int32 _fiberNumber;
		
		/// <summary>
		/// FiberNumber
		/// </summary>
		public Int32 FiberNumber 
		{
			get { return _fiberNumber; }
			set { _fiberNumber = value; }
		}
		
		private Int32 _row;
		
		/// <summary>
		/// Row
		/// </summary>
		public Int32 Row 
		{
			get { return _row; }
			set { _row = value; }
		}
		
		private Int32 _col;
		
		/// <summary>
		/// Column
		/// </summary>
		public Int32 Col 
		{
			get { return _col; }
			set { _col = value; }
		}
		
		/// <summary>
		/// X and Y are integers, so positions are held at whole-unit precision.
		/// </summary>
		private Int32 _x;
		
		/// <summary>
		/// X
		/// </summary>
		public Int32 X 
		{
			get { return _x; }
			set { _x = value; }
		}
		
		private Int32 _y;
		
		/// <summary>
		/// Y
		/// </summary>
		public Int32 Y 
		{
			get { return _y; }
			set { _y = value; }
		}
	}
}
