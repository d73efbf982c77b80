using System;
using System.Runtime.Serialization;

namespace Agilent.TMFramework.DataAnalysis
{
	/// <summary>
	/// Dsp exception class.
	/// </summary>
	[Serializable]
	public class DspException : ApplicationException
	{
		/// <summary>
		/// Dsp Exception Constructor
		/// </summary>
		/// <param name="message">a message to the exception</param>
		public DspException(string message) : base(message)
		{
		}
		/// <summary>
		/// Dsp Exception Constructor
		/// </summary>
		/// <param name="message">a message to the exception</param>
		/// <param name="inner">the inner exception</param>
		public DspException(string message, Exception inner) : base(message, inner)
		{
		}
		/// <summary>
		/// Dsp Exception Constructor
		/// </summary>
		/// <param name="info">the serialized object data of the exception</param>
		/// <param name="context">the contextual information about the source or destination</param>
		protected DspException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
	/// <summary>
	/// Statistics exception class.
	/// </summary>
	[Serializable]
	public class StatisticsException : ApplicationException
	{
		/// <summary>
		/// Statistics Exception Constructor
		/// </summary>
		/// <param name="message">a message to the exception</param>
		public StatisticsException(string message) : base(message)
		{
		}
		/// <summary>
		/// Statistics Exception Constructor
		/// </summary>
		/// <param name="message">a message to the exception</param>
		/// <param name="inner">the inner exception</param>
		public StatisticsException(string message, Exception inner) : base(message, inner)
		{
		}
		/// <summary>
		/// Statistics Exception Constructor
		/// </summary>
		/// <param name="info">the serialized object data of the exception</param>
		/// <param name="context">the contextual information about the source or destination</param>
		protected StatisticsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
