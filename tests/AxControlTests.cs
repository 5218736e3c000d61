/*
 * Bind attaches request and confirmation arrays to an AX_CONTROL block and raises REQ; the tests
 * then read NDR, STATUS, ERROR and the confirmation buffer over repeated cycles.
 */
using System;
using System.Iec61131Lib;
using fb_ax_control;
using Xunit;

public class AxControlTests
{
	static AX_CONTROL Bind(Array request, Array confirmation)
	{
		AX_CONTROL block = new AX_CONTROL();
		block.SD_1 = Any.Of(request);
		block.RD_1 = Any.Of(confirmation);
		block.__Init();
		block.REQ = true;
		return block;
	}

	[Fact]
	public void RisingEdgeSendsTheServiceOnce()
	{
		UInt16[] confirmation = new UInt16[4];
		AX_CONTROL block = Bind(new UInt16[] { 0x0351, 1, 7 }, confirmation);
		block.__Process();
		Assert.True(block.NDR);
		// Setting the top bit of 0x0351 gives 0x8351, and the stub master answers 1 and 0 after
		// it, so the fourth word stays zero.
		Assert.Equal(new UInt16[] { 0x8351, 1, 0, 0 }, confirmation);
		block.__Process();
		Assert.False(block.NDR);
	}

	[Fact]
	public void WrongBindingsReportErrors()
	{
		// A UInt32 request array yields STATUS 1, and a two-word confirmation buffer yields STATUS
		// 2.
		AX_CONTROL block = Bind(new UInt32[] { 0x0351, 1 }, new UInt16[4]);
		block.__Process();
		Assert.Equal((UInt16)1, block.STATUS);
		UInt16[] confirmation = new UInt16[2];
		block = Bind(new UInt16[] { 0x0351, 1 }, confirmation);
		block.__Process();
		Assert.Equal((UInt16)2, block.STATUS);
		Assert.Equal(new UInt16[2], confirmation);
		block.__Process();
		Assert.False(block.ERROR);
	}
}
