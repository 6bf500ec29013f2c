namespace ICSharpCode.SharpZipLib
{
	using System;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// SharpZipBaseException 是一个使用基类
	/// </summary>
	[Serializable]
	public class SharpZipBaseException : Exception
	{
		#region Constructors
		/// <summary>
		/// 初始化
        /// Initialise a new instance <see cref="ICSharpCode.SharpZipLib.SharpZipBaseException">ICSharpCode.SharpZipLib.SharpZipBaseException</see> 类。
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SharpZipBaseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// 以空消息初始化
        /// Initialise a new instance of the <see cref="ICSharpCode.SharpZipLib.SharpZipBaseException">ICSharpCode.SharpZipLib.SharpZipBaseException</see> 类.
		/// </summary>
		public SharpZipBaseException()
		{
		}

		/// <summary>
		/// 使用指定的错误消息初始化
        /// Initialise a new instance of the <see cref="ICSharpCode.SharpZipLib.SharpZipBaseException">ICSharpCode.SharpZipLib.SharpZipBaseException</see> 类.
		/// </summary>
		/// <param name="message">要显示给用户的消息</param>
		public SharpZipBaseException(string message) : base(message)
		{
		}

		/// <summary>
		/// 使用指定的错误消息和对填充当前异常的内部异常的引用初始化
        /// Initialise a new instance of the <see cref="ICSharpCode.SharpZipLib.SharpZipBaseException">ICSharpCode.SharpZipLib.SharpZipBaseException</see> 类.
		/// </summary>
		/// <param name="message">要显示给用户的消息</param>
		/// <param name="innerException">填充当前异常的内部异常</param>
		public SharpZipBaseException(string message, Exception innerException) : base(message, innerException)
		{
		}
		#endregion
	}
}
