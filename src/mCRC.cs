/// <summary>
/// The namespace MoreRankControl imports. Nothing from it is used, and an empty namespace is enough
/// for the using directive.
/// </summary>
namespace mCRC {
}
