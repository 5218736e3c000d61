// Stands in for the PLC's eCLR runtime and its AX master, which are not here.
using System;
using System.Runtime.InteropServices;

namespace Eclr
{
	public class NativeAttribute : Attribute
	{
	}
}

namespace System.Iec61131Lib
{
	public class FUNCTION_BLOCK : Attribute
	{
	}

	public class VAR_INPUT : Attribute
	{
		public VAR_INPUT(string type)
		{
		}
	}

	public class VAR_OUTPUT : Attribute
	{
		public VAR_OUTPUT(string type)
		{
		}
	}

	public class VAR_IN_OUT : Attribute
	{
		public VAR_IN_OUT(string type)
		{
		}
	}

	public unsafe struct Any
	{
		public UIntPtr pRuntimeTypeHandle;
		public UInt32 nLength;
		public void* pValue;

		public static Any Of(Array variable)
		{
			Any any;
			any.pRuntimeTypeHandle = (UIntPtr)variable.GetType().TypeHandle.Value;
			any.nLength = (UInt32)Buffer.ByteLength(variable);
			any.pValue = (void*)GCHandle.Alloc(variable, GCHandleType.Pinned).AddrOfPinnedObject();
			return any;
		}
	}
}

public static class AxMaster
{
	public static UInt16[] Service(UInt16[] request)
	{
		return new UInt16[] { (UInt16)(request[0] | 0x8000), 1, 0 };
	}
}
