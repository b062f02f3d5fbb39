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
		/// The public properties carry DataMemberAttribute, so a data contract serializer
		/// writes these values through them.
		/// </summary>
		private Int32 _fiberNumber;
		
		/// <summary>
		/// FiberNumber
		/// </summary>
		[DataMember]
		public Int32 FiberNumber 
		{
			get { return _fiberNumber; }
			set { _fiberNumber = value; }
		}
		
		private Int32 _row;
		
		/// <summary>
		/// Row
		/// </summary>
		[DataMember]
		public Int32 Row 
		{
			get { return _row; }
			set { _row = value; }
		}
		
		private Int32 _col;
		
		/// <summary>
		/// Column
		/// </summary>
		[DataMember]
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
		[DataMember]
		public Int32 X 
		{
			get { return _x; }
			set { _x = value; }
		}
		
		private Int32 _y;
		
		/// <summary>
		/// Y
		/// </summary>
		[DataMember]
		public Int32 Y 
		{
			get { return _y; }
			set { _y = value; }
		}
	}
}
