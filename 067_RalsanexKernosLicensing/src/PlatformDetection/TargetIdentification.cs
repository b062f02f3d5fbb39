/*
 * Serializable pair of strings, an identifier and a model. It can be filled through the
 * two-argument constructor or through the parameterless constructor and the public setters.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Licensing.PlatformDetection
{
	[Serializable]
	public class TargetIdentification
	{
		string targetIdentifier;
		string targetModel;



		/// <summary>
		/// Leaves both strings null until the setters assign them.
		/// </summary>
		public TargetIdentification()
		{
		}

		public TargetIdentification(string targetIdentifier, string targetModel)
		{
			this.targetIdentifier = targetIdentifier;
			this.targetModel = targetModel;
		}


		public string TargetIdentifier { get { return this.targetIdentifier; } set { this.targetIdentifier = value; } }

		public string TargetModel { get { return this.targetModel; } set { this.targetModel = value; } }
	}
}
