/*
 * Holds the byte range of an HTTP response. It is parsed from a Content-Range header of the form
 * "bytes first-last/length", or, when that header is absent, built from Content-Length as a range
 * starting at byte 0. An unknown length of -1 forces the last byte to -1 and skips the range
 * checks.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace com.ixveLor.ApplicationUpdate
{

	public class HttpResponseRange
	{
		long	mFirstByte;
		long	mLastByte;
		long	mEntityLength;	

		/// <summary>
		/// Only checks that the pattern occurs in the header; NumberRegex then takes the first
		/// three digit runs in order as first byte, last byte and length.
		/// </summary>
		static readonly Regex ContentRangeRegex	= new Regex( @"bytes [0-9]+-[0-9]+/[0-9]+", RegexOptions.Compiled );
		static readonly Regex NumberRegex		= new Regex( @"[0-9]+", RegexOptions.Compiled );

		/// <summary>
		/// When the length is known, requires 0 &lt;= first &lt;= last &lt; length. For example, 0,
		/// 9999, 10000 passes, while a last byte of 10000 throws.
		/// </summary>
		public HttpResponseRange( long firstByte, long lastByte, long entityLength )
		{
			if( firstByte < 0 )
				throw new ArgumentOutOfRangeException( "firstByte", firstByte, "Non-negative value expected." );	

			if( entityLength != -1 )
			{
				if( lastByte < 0 )
					throw new ArgumentOutOfRangeException( "lastByte", lastByte, "Non-negative value expected." );

				if( firstByte > lastByte )
					throw new ArgumentException( "last byte cannot be less than first byte.", "lastByte" );
					
				if( lastByte >= entityLength )
					throw new ArgumentException( "last byte cannot be greater than or equal to the entity length.", "lastByte" );
			}
			else
			{
				lastByte = -1;
			}
			
			mFirstByte		= firstByte;
			mLastByte		= lastByte;
			mEntityLength	= entityLength;
		}
		public static HttpResponseRange CreateFrom( WebResponse response )
		{
			if( response == null )
				throw new ArgumentNullException( "response" );
				
			string contentRange = response.Headers["Content-Range"];
			if( contentRange == null || contentRange.Length == 0 )
				return new HttpResponseRange( 0, response.ContentLength != -1 ? response.ContentLength - 1 : -1, response.ContentLength );

			if( !ContentRangeRegex.IsMatch( contentRange ) )
				throw new FormatException( string.Format( "Invalid content range format {0:s}.", contentRange ) );

			Match match			= NumberRegex.Match( contentRange );
			int firstByte		= int.Parse( match.Value );

			match				= match.NextMatch();
			int lastByte		= int.Parse( match.Value );

			match				= match.NextMatch();
			int entityLength		= int.Parse( match.Value );
			
			return new HttpResponseRange( firstByte, lastByte, entityLength );
		}

		
		public long FirstByte		{get{ return mFirstByte; }}
		
		public long LastByte		{get{ return mLastByte; }}
				
		public long Length			{get{ return mLastByte - mFirstByte; }}
		
		public long EntityLength	{get{ return mEntityLength; }}
	}

}
