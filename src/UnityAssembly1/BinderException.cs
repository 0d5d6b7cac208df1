/*
 * Turns any BinderError other than SUCCESS into a thrown exception whose message is the enum name
 * and whose code field keeps the value.
 */
using System;

public class BinderException : Exception
{
	public BinderError code;
	static internal void CheckError( BinderError err )
	{
		if ( err != BinderError.SUCCESS )
		{
			throw new BinderException( err );
		}
	}

	public BinderException( BinderError err ) : base( err.ToString() )
	{
		code = err;
	}
}
