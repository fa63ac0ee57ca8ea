/*
 * Computes a 32-bit cyclic redundancy checksum over a sequence, using a 256-entry lookup table
 * built from s_generator on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Broker.BrokerTypes
{
    internal class CRC32
    {
        private static uint[] _m_checksumTable;

        const uint s_generator = 0xEDB88320;

        /// <summary>
        /// Each entry shifts its index right eight times and XORs in s_generator whenever the
        /// dropped bit was 1; this is the LSB-first table form.
        /// </summary>
        static uint[] m_checksumTable 
        { 
            get
            { 
                if(_m_checksumTable == null)
                {
                    _m_checksumTable = Enumerable.Range(0, 256)
                    .Select(i =>
                    {
                        uint tableEntry = (uint)i;
                        for (int j = 0; j < 8; ++j)
                        {
                            tableEntry = ((tableEntry & 1) != 0)
                                ? s_generator ^ (tableEntry >> 1)
                                : (tableEntry >> 1);
                        }

                        return tableEntry;
                    }).ToArray();
                }

                return _m_checksumTable;
            } 
        }

		public static uint Get<T>(IEnumerable<T> byteStream)
		{
			uint result;

			try
			{
				// The register starts at all ones, each element is converted with Convert.ToByte
				// and folded in by one table lookup, and the final value is inverted. Elements
				// that cannot convert to a byte (outside 0–255) throw, rewrapped below.
				result = ~byteStream.Aggregate(
					uint.MaxValue,
					(checksumRegister, currentByte) =>
					  (m_checksumTable[(checksumRegister & 0xFF) ^ Convert.ToByte(currentByte)] ^ (checksumRegister >> 8)));
			}
			catch(Exception ex)
			{
				throw new Exception("Błąd obliczania sumy kontrolnej (CRC32)", ex);
			}

			return result;
		}
    }
}
