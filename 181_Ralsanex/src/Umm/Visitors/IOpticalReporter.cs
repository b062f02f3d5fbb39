/*
 * Describes a writer for reports built from a header, named collections and blocks that open and
 * close, and named field values.
 */
using System;

namespace Ralsanex.Umm.Visitors
{
   public interface IOpticalReporter
   {
      void Header();

      void CollectionOpen(string pCollection);
      void CollectionClose(string pCollection);

      void BlockOpen(string pBlock);
      void BlockClose(string pBlock);
      void EmptyBlock(string pBlock);

      /// <summary>
      /// There is one overload per value type, so each implementation can format that type its own
      /// way; the Enum overload takes any enum value, boxed.
      /// </summary>
      void FieldValue(string pField, long pValue);
      void FieldValue(string pField, int pValue);
      void FieldValue(string pField, double pValue);
      void FieldValue(string pField, float pValue);
      void FieldValue(string pField, decimal pValue);
      void FieldValue(string pField, Enum pValue);
      void FieldValue(string pField, DateTime pValue);
      void FieldValue(string pField, TimeSpan pValue);
      void FieldValue(string pField, Version pValue);
      void FieldValue(string pField, bool pValue);
      void FieldValue(string pField, string pValue);
   }
}
