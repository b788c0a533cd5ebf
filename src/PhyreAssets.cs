/*
 * The store's six items: the 100 $FA pack, four fishing spots and the full version. Foo.Update
 * reads each one's balance by ItemId.
 */
namespace Soomla.Store {
	/// <summary>The game's store items: the 100 $FA pack, the four fishing spots and the full
	/// version.</summary>
	public static class PhyreAssets {
		/// <summary>
		/// Foo.Update takes one pack back each time it finds a balance, raising Foo.OK once per
		/// pack.
		/// </summary>
		public static readonly VirtualItem STO_PACK = new VirtualItem("100 $FA", "100 $FA for lures, gear and entry fees", "sto_pack");
		/// <summary>
		/// Level numbers in the descriptions match the build numbers in Sceny.Nazwy.
		/// </summary>
		public static readonly VirtualItem BOSZKOWO = new VirtualItem("Boszkowo", "Boszkowo: pike, level 4", "boszkowo");
		public static readonly VirtualItem SOLA = new VirtualItem("Sola", "Sola: zander, level 5", "sola");
		public static readonly VirtualItem EBRO = new VirtualItem("Ebro", "Ebro: catfish, level 7", "ebro");
		public static readonly VirtualItem BALTYK = new VirtualItem("Baltyk", "Baltic Sea: cod, level 9", "baltyk");
		public static readonly VirtualItem FULL = new VirtualItem("FULL", "Full version: no ads, double $FA", "full");
	}
}
