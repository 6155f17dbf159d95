using System;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Arguments used when encryption keys are required for a file.
	/// </summary>
	public class KeysRequiredEventArgs : EventArgs
	{
		#region Instance Fields
		/// <summary>
		/// FileName is fixed at construction; Key can be set by an event handler.
		/// </summary>
		private string fileName;
		private byte[] key;
		#endregion

		#region Properties
		/// <summary>
		/// Get the name of the file for which keys are required.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
		}

		/// <summary>
		/// Get/set the key value.
		/// </summary>
		public byte[] Key
		{
			get { return key; }
			// Stores the array reference as given, so later changes to that array show through
			// this property.
			set { key = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initialise a new instance.
		/// </summary>
		/// <param name="name">The name of the file for which keys are required.</param>
		public KeysRequiredEventArgs(string name)
		{
			// Key stays null with this constructor until a handler sets it.
			fileName = name;
		}

		/// <summary>
		/// Initialise a new instance.
		/// </summary>
		/// <param name="name">The name of the file for which keys are required.</param>
		/// <param name="keyValue">The current key value.</param>
		public KeysRequiredEventArgs(string name, byte[] keyValue)
		{
			fileName = name;
			key = keyValue;
		}
		#endregion
	}
}
