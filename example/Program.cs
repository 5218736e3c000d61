/*
 * Parses each argument as a hexadecimal request word, binds the words and a four-word confirmation
 * buffer to an AX_CONTROL block, then runs three cycles and prints the outputs.
 */
#:project ../src/fb_ax_control.csproj
using System.Iec61131Lib;
using fb_ax_control;

AX_CONTROL block = new AX_CONTROL();
UInt16[] request = Array.ConvertAll(args, word => Convert.ToUInt16(word, 16));
UInt16[] confirmation = new UInt16[4];
block.SD_1 = Any.Of(request);
block.RD_1 = Any.Of(confirmation);
block.__Init();
// REQ goes false, then true twice, so one rising edge is followed by a cycle with REQ held.
foreach (bool req in new[] { false, true, true })
{
	block.REQ = req;
	block.__Process();
	Console.WriteLine($"REQ={req} NDR={block.NDR} ERROR={block.ERROR} STATUS={block.STATUS} RD_1={string.Join(" ", Array.ConvertAll(confirmation, word => word.ToString("X4")))}");
}
