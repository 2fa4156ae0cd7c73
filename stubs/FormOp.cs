// Stand-in for the vendor's form operations library (namespace FormOp), not part of this source.
namespace FormOp
{
    public static class FormOp_cl { }
}
