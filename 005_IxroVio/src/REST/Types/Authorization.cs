/*
 * Token pair with expiry times, returned when authorizing.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	class Authorization
	{
		public class GetResult
		{
			/// <summary>
			/// Token presumably sent as the bearer value in request headers.
			/// </summary>
			public string accessToken{get;set;}
			public DateTime accessTokenExpireAt{get;set;}
			public string refreshToken{get;set;}
			public DateTime refreshTokenExpireAt{get;set;}
		}
	}
}
