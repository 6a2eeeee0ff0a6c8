// Stand-in for the IVI driver type library (Ivi.Driver.Interop): the base interface of the
// instrument drivers. The callers reach every member through the derived driver interfaces.
namespace Ivi.Driver.Interop
{
    public interface IIviDriver
    {
    }
}
