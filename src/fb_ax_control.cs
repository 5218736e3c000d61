/*
 * Sends a word array to AxMaster.Service on each rising edge of REQ and copies the reply into
 * RD_1. Each scan, AX_CONTROL copies REQ and the SD_1 and RD_1 type, length and data pointers into
 * a CAxControl, calls Process, then reads NDR, ERROR and STATUS back.
 */
using System;
using System.Iec61131Lib;
using Eclr;

namespace fb_ax_control
{
	[FUNCTION_BLOCK()]
	public class AX_CONTROL
	{
		
		[VAR_INPUT("BOOL")]
			public bool REQ;
		
		[VAR_OUTPUT("BOOL")]
			public bool NDR;
		
		[VAR_IN_OUT("ANY")]
			public Any SD_1;
		
		[VAR_IN_OUT("ANY")]
			public Any RD_1;
		
		[VAR_OUTPUT("BOOL")]
			public bool ERROR;
		
		[VAR_OUTPUT("WORD")]
			public UInt16 STATUS;
		
		// native object
        CAxControl AxControl;
		
		/// <summary>
		/// マネージドオブジェクト初期化を行います。
		/// </summary>
		public AX_CONTROL()
		{
			// ネイティブのコンストラクタがうまく呼ばれないので自作関数でコンストラクタと同じことをする
            AxControl = new CAxControl();
            AxControl.Error = false;
            AxControl.Ndr = false;
            AxControl.Req = false;
            AxControl.Status = 0;
		}
		
		/// <summary>
		/// マネージドオブジェクト初期化(マネージドオブジェクト)ファンクションブロック内の子要素が存在する場合処理を記述します)
		/// </summary>
		public void __Init()
		{
		}
		
		public unsafe void __Process()
		{
            AxControl.Req = REQ;
            AxControl.TypeSD = SD_1.pRuntimeTypeHandle;
            AxControl.LenSD = SD_1.nLength;
            AxControl.TypeRD = RD_1.pRuntimeTypeHandle;
            AxControl.LenRD = RD_1.nLength;
            AxControl.SD_1 = SD_1.pValue;
            AxControl.RD_1 = RD_1.pValue;
            AxControl.Process();
            NDR = AxControl.Ndr;
            ERROR = AxControl.Error;
            STATUS = AxControl.Status;
		}
	}
}

[Native()]
public class CAxControl
{
	public bool Req;
	public bool Ndr;
	public bool Error;
	public UInt16 Status;
	public unsafe void* SD_1;
	public UIntPtr TypeSD;
	public UInt32 LenSD;
	public unsafe void* RD_1;
	public UIntPtr TypeRD;
	public UInt32 LenRD;
	bool LastReq;


    public CAxControl()
	{
	}


    ~CAxControl()
	{
	}


	public unsafe void Process()
	{
		// Outputs are cleared on every call, so NDR stays true only for the scan that received the
		// reply.
		Ndr = false;
		Error = false;
		Status = 0;
		UIntPtr words = (UIntPtr)typeof(UInt16[]).TypeHandle.Value;
		// Both buffers must be UInt16 arrays of at least 4 bytes. LenSD is read as bytes, so a
		// LenSD of 10 sends 5 words.
		if (TypeSD != words || TypeRD != words || LenSD < 4 || LenRD < 4)
		{
			Error = true;
			Status = 1;
		}
		else if (Req && !LastReq)
		{
			UInt16[] confirmation = AxMaster.Service(new Span<UInt16>(SD_1, (int)LenSD / 2).ToArray());
			// A 3-word reply needs 6 bytes, so with LenRD 4 this sets status 2 and nothing is
			// copied.
			if (confirmation.Length * 2 > LenRD)
			{
				Error = true;
				Status = 2;
			}
			else
			{
				confirmation.CopyTo(new Span<UInt16>(RD_1, confirmation.Length));
				Ndr = true;
			}
		}
		// This runs even on error, so a held REQ never resends; REQ must drop and rise again.
		LastReq = Req;
	}
}
