/*
 * Wraps a raw 32-bit value of unspecified type and exposes it as narrower or signed views and
 * through IConvertible, so Convert methods can turn it into numeric types. The views and
 * conversions are plain casts of the one public field, which keep the low bits or reinterpret the
 * sign. The decimal, DateTime, String and ToType conversions always throw InvalidCastException.
 */
using System;
using System.Runtime.InteropServices;

namespace ProtocolsNet
{
    public class Unknown32Data : IConvertible
    {
        /* KIND 0x7fff Object  (32Bit undefined) */
        public UInt32 data; /* this is the object itself (undefined type) */

        public UInt32 AsU32
        {
            get
            {
                return data;
            }
        }
        
        public UInt16 AsU16
        {
            get
            {
                // Example: data 0x0001FFFF gives AsU16 0xFFFF (65535), while AsS16 gives -1 from
                // the same low 16 bits.
                return (UInt16)(data & 0xffff);
            }
        }

        public Byte AsU8
        {
            get
            {
                return (Byte)(data & 0xff);
            }
        }
        
        public Int32 AsS32
        {
            get
            {
                // In the default unchecked context this reinterprets the bits, so 0xFFFFFFFF
                // becomes -1 rather than throwing.
                return (Int32)data;
            }
        }

        public Int16 AsS16
        {
            get
            {
                return (Int16)(data);
            }
        }

        public SByte AsS8
        {
            get
            {
                return (SByte)(data);
            }
        }


        public virtual TypeCode GetTypeCode() { 
            return TypeCode.Object;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ToBoolean(IFormatProvider provider) {
            // Any nonzero value, not only 1, counts as true.
            return (data == 0) ? false : true;
        }

        [return: MarshalAs(UnmanagedType.U2)]
        public virtual Char ToChar(IFormatProvider provider) { 
            return (Char)data; 
        }

        public virtual SByte ToSByte(IFormatProvider provider) { 
            return (SByte)data; 
        }

        public virtual Byte ToByte(IFormatProvider provider) { 
            return (Byte)data; 
        }

        public virtual Int16 ToInt16(IFormatProvider provider) { 
            return (Int16)data; 
        }

        public virtual UInt16 ToUInt16(IFormatProvider provider) { 
            return (UInt16)data; 
        }

        public virtual Int32 ToInt32(IFormatProvider provider) { 
            return (Int32)data; 
        }

        public virtual UInt32 ToUInt32(IFormatProvider provider) { 
            return (UInt32)data; 
        }

        public virtual Int64 ToInt64(IFormatProvider provider) { 
            return (Int64)data; 
        }

        public virtual UInt64 ToUInt64(IFormatProvider provider) { 
            return (UInt64)data; 
        }

        public virtual Single ToSingle(IFormatProvider provider) { 
            // Converts the unsigned number, not its bit pattern: data 0x3F800000 yields
            // 1065353216, not 1.0f.
            return (Single)data; 
        }

        public virtual Double ToDouble(IFormatProvider provider) { 
            return (Double)data; 
        }

        public virtual Decimal ToDecimal(IFormatProvider provider) { 
            throw new InvalidCastException("Unknown32Data cannot be casted to decimal");
        }

        public virtual DateTime ToDateTime(IFormatProvider provider) { 
            throw new InvalidCastException("Unknown32Data cannot be casted to DateTime");
        }

        public virtual String ToString(IFormatProvider provider) { 
            throw new InvalidCastException("Unknown32Data cannot be casted to String");
        }

        /// <summary>
        /// Throws for every target type, so Convert.ChangeType works only for targets it maps to
        /// the To... methods above, such as Int32 or Double.
        /// </summary>
        public virtual Object ToType(Type t, IFormatProvider provider) { 
            throw new InvalidCastException("Unknown32Data cannot be casted to " + t.Name);
        }
	}
}
