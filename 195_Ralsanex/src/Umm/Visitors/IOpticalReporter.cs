/*
 * Receives report output as named collections and blocks, each with its own open and close calls,
 * that hold named fields of many value types.
 */
using System;

namespace Ralsanex.Umm.Visitors
{
	internal interface IOpticalReporter
	{
		void Header();

		void CollectionOpen(string pCollection);
		void CollectionClose(string pCollection);
		void BlockOpen(string pBlock);
		void BlockClose(string pBlock);
		void EmptyBlock(string pBlock);


		/// <summary>
		/// The compiler picks an overload from the argument's static type, so each value type can
		/// be formatted in its own way.
		/// </summary>
		void FieldValue(string pField, long pValue);
		void FieldValue(string pField, int pValue);
		void FieldValue(string pField, double pValue);
		void FieldValue(string pField, float pValue);
		void FieldValue(string pField, decimal pValue);
		/// <summary>
		/// Accepts any enum value through the System.Enum base type.
		/// </summary>
		void FieldValue(string pField, Enum pValue);
		void FieldValue(string pField, DateTime pValue);
		void FieldValue(string pField, TimeSpan pValue);
		void FieldValue(string pField, Version pValue);
		void FieldValue(string pField, bool pValue);
		void FieldValue(string pField, string pValue);
	}
}
