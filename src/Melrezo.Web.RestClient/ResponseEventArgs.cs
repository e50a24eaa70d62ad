/*
 * Immutable outcome of one async RestClient request: the value (default on error), the error text
 * (empty on success) and the 401 flag.
 */
using System;

namespace Melrezo.Web.RestClient
{
	public class ResponseEventArgs<T> : EventArgs, IResponseEventArgs<T>
	{
		public ResponseEventArgs(T value, string errorMessage, bool unauthorized)
		{
            Value = value;
			ErrorMessage = errorMessage;
			Unauthorized = unauthorized;
		}

		public T Value { get; }

		public string ErrorMessage { get; }

		public bool Unauthorized { get; }
	}
}
