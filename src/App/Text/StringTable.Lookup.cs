/*
 * Returns numbered strings from a fixed 946-slot cache. Each public accessor reads one slot and
 * returns its string when the slot is not null; only a null slot falls through to Lookup. Lookup
 * never returns: it always throws InvalidOperationException naming the requested index. So every
 * accessor yields either the cached string or that exception. No method here stores into
 * StringCache, so a call succeeds only if its slot was filled before the call, and the accessors
 * need no particular order among themselves.
 */
namespace App.Text;

/// <summary>
/// The rest of the string table: its cache, its lookup, the short-named accessors and the entries
/// from 749 on. The string data behind the table is hidden and is not part of this source, so Lookup
/// cannot produce an entry: it throws, and every caller stops at that point. The start positions
/// and lengths of these entries are unknown and are passed as 0 and 0. The entries of the
/// short-named accessors lie below 375 in an unknown order: each reads a slot of its own, numbered
/// here in the order the accessors are listed, which is not the table's order.
/// </summary>
internal partial class StringTable
{
	/// <summary>
	/// Valid indices are 0 through 945, and every element starts as null. The readonly modifier
	/// fixes only the array reference, not its elements, so slots can still be assigned after
	/// construction. Enlarging or shrinking this array changes which accessor indices are in range.
	/// </summary>
	private static readonly string?[] StringCache = new string?[946];

	/// <summary>
	/// The string return type lets each accessor write its body as one expression, slot ??
	/// Lookup(...). Because the body only throws, that right-hand side never supplies a value and
	/// the caller receives the exception instead. The start and length arguments have no effect on
	/// the outcome.
	/// </summary>
	private static string Lookup(int index, int start, int length)
	{
		// The message carries only the index, so a log entry points straight at the slot that was
		// null. For example, d() with an empty slot 0 reports entry 0.
		throw new InvalidOperationException($"String table entry {index} is hidden: its data is not part of this source.");
	}

	/// <summary>
	/// Trace: when slot 0 holds a string, ?? returns it without evaluating Lookup, because the
	/// right side runs only for null. When slot 0 is null, the call ends in the exception for entry
	/// 0. Every accessor below follows this pattern with its own slot.
	/// </summary>
	public static string d()
	{
		return StringCache[0] ?? Lookup(0, 0, 0);
	}

	public static string e()
	{
		return StringCache[1] ?? Lookup(1, 0, 0);
	}

	public static string E()
	{
		return StringCache[2] ?? Lookup(2, 0, 0);
	}

	public static string f()
	{
		return StringCache[3] ?? Lookup(3, 0, 0);
	}

	public static string F()
	{
		return StringCache[4] ?? Lookup(4, 0, 0);
	}

	public static string g()
	{
		return StringCache[5] ?? Lookup(5, 0, 0);
	}

	public static string G()
	{
		return StringCache[6] ?? Lookup(6, 0, 0);
	}

	public static string h()
	{
		return StringCache[7] ?? Lookup(7, 0, 0);
	}

	public static string H()
	{
		return StringCache[8] ?? Lookup(8, 0, 0);
	}

	public static string i()
	{
		return StringCache[9] ?? Lookup(9, 0, 0);
	}

	public static string I()
	{
		return StringCache[10] ?? Lookup(10, 0, 0);
	}

	public static string j()
	{
		return StringCache[11] ?? Lookup(11, 0, 0);
	}

	public static string J()
	{
		return StringCache[12] ?? Lookup(12, 0, 0);
	}

	/// <summary>
	/// The names grow to two letters here, but the slot numbers keep counting on by one: bu reads
	/// slot 13, right after J's 12.
	/// </summary>
	public static string bu()
	{
		return StringCache[13] ?? Lookup(13, 0, 0);
	}

	public static string bU()
	{
		return StringCache[14] ?? Lookup(14, 0, 0);
	}

	public static string Cg()
	{
		return StringCache[15] ?? Lookup(15, 0, 0);
	}

	public static string cl()
	{
		return StringCache[16] ?? Lookup(16, 0, 0);
	}

	public static string cL()
	{
		return StringCache[17] ?? Lookup(17, 0, 0);
	}

	public static string cm()
	{
		return StringCache[18] ?? Lookup(18, 0, 0);
	}

	public static string cN()
	{
		return StringCache[19] ?? Lookup(19, 0, 0);
	}

	public static string cr()
	{
		return StringCache[20] ?? Lookup(20, 0, 0);
	}

	public static string cz()
	{
		return StringCache[21] ?? Lookup(21, 0, 0);
	}

	public static string DA()
	{
		return StringCache[22] ?? Lookup(22, 0, 0);
	}

	public static string Dc()
	{
		return StringCache[23] ?? Lookup(23, 0, 0);
	}

	public static string DC()
	{
		return StringCache[24] ?? Lookup(24, 0, 0);
	}

	public static string Dd()
	{
		return StringCache[25] ?? Lookup(25, 0, 0);
	}

	public static string DD()
	{
		return StringCache[26] ?? Lookup(26, 0, 0);
	}

	public static string De()
	{
		return StringCache[27] ?? Lookup(27, 0, 0);
	}

	public static string DE()
	{
		return StringCache[28] ?? Lookup(28, 0, 0);
	}

	public static string DF()
	{
		return StringCache[29] ?? Lookup(29, 0, 0);
	}

	public static string Dl()
	{
		return StringCache[30] ?? Lookup(30, 0, 0);
	}

	public static string DL()
	{
		return StringCache[31] ?? Lookup(31, 0, 0);
	}

	public static string DM()
	{
		return StringCache[32] ?? Lookup(32, 0, 0);
	}

	public static string Dn()
	{
		return StringCache[33] ?? Lookup(33, 0, 0);
	}

	public static string DN()
	{
		return StringCache[34] ?? Lookup(34, 0, 0);
	}

	public static string Do()
	{
		return StringCache[35] ?? Lookup(35, 0, 0);
	}

	public static string DO()
	{
		return StringCache[36] ?? Lookup(36, 0, 0);
	}

	public static string Dp()
	{
		return StringCache[37] ?? Lookup(37, 0, 0);
	}

	/// <summary>
	/// DQ reads slot 38, the highest slot used by the short-named accessors. No accessor here reads
	/// slots 39 through 748.
	/// </summary>
	public static string DQ()
	{
		return StringCache[38] ?? Lookup(38, 0, 0);
	}

	/// <summary>
	/// From here the method name and the slot number agree: StringAt749 reads slot 749, and the
	/// same holds for every StringAtN below.
	/// </summary>
	public static string StringAt749()
	{
		return StringCache[749] ?? Lookup(749, 0, 0);
	}

	/// <summary>
	/// In each body the two indices must stay equal. The array read chooses the slot, while
	/// Lookup's index only labels the exception. A mismatch would return one slot's string but
	/// report another slot's number when that slot is null.
	/// </summary>
	public static string StringAt750()
	{
		return StringCache[750] ?? Lookup(750, 0, 0);
	}

	public static string StringAt751()
	{
		return StringCache[751] ?? Lookup(751, 0, 0);
	}

	public static string StringAt752()
	{
		return StringCache[752] ?? Lookup(752, 0, 0);
	}

	public static string StringAt753()
	{
		return StringCache[753] ?? Lookup(753, 0, 0);
	}

	public static string StringAt754()
	{
		return StringCache[754] ?? Lookup(754, 0, 0);
	}

	public static string StringAt755()
	{
		return StringCache[755] ?? Lookup(755, 0, 0);
	}

	public static string StringAt756()
	{
		return StringCache[756] ?? Lookup(756, 0, 0);
	}

	public static string StringAt757()
	{
		return StringCache[757] ?? Lookup(757, 0, 0);
	}

	public static string StringAt758()
	{
		return StringCache[758] ?? Lookup(758, 0, 0);
	}

	public static string StringAt759()
	{
		return StringCache[759] ?? Lookup(759, 0, 0);
	}

	public static string StringAt760()
	{
		return StringCache[760] ?? Lookup(760, 0, 0);
	}

	public static string StringAt761()
	{
		return StringCache[761] ?? Lookup(761, 0, 0);
	}

	public static string StringAt762()
	{
		return StringCache[762] ?? Lookup(762, 0, 0);
	}

	public static string StringAt763()
	{
		return StringCache[763] ?? Lookup(763, 0, 0);
	}

	public static string StringAt764()
	{
		return StringCache[764] ?? Lookup(764, 0, 0);
	}

	public static string StringAt765()
	{
		return StringCache[765] ?? Lookup(765, 0, 0);
	}

	public static string StringAt766()
	{
		return StringCache[766] ?? Lookup(766, 0, 0);
	}

	public static string StringAt767()
	{
		return StringCache[767] ?? Lookup(767, 0, 0);
	}

	public static string StringAt768()
	{
		return StringCache[768] ?? Lookup(768, 0, 0);
	}

	public static string StringAt769()
	{
		return StringCache[769] ?? Lookup(769, 0, 0);
	}

	public static string StringAt770()
	{
		return StringCache[770] ?? Lookup(770, 0, 0);
	}

	public static string StringAt771()
	{
		return StringCache[771] ?? Lookup(771, 0, 0);
	}

	public static string StringAt772()
	{
		return StringCache[772] ?? Lookup(772, 0, 0);
	}

	public static string StringAt773()
	{
		return StringCache[773] ?? Lookup(773, 0, 0);
	}

	public static string StringAt774()
	{
		return StringCache[774] ?? Lookup(774, 0, 0);
	}

	public static string StringAt775()
	{
		return StringCache[775] ?? Lookup(775, 0, 0);
	}

	public static string StringAt776()
	{
		return StringCache[776] ?? Lookup(776, 0, 0);
	}

	public static string StringAt777()
	{
		return StringCache[777] ?? Lookup(777, 0, 0);
	}

	public static string StringAt778()
	{
		return StringCache[778] ?? Lookup(778, 0, 0);
	}

	public static string StringAt779()
	{
		return StringCache[779] ?? Lookup(779, 0, 0);
	}

	public static string StringAt780()
	{
		return StringCache[780] ?? Lookup(780, 0, 0);
	}

	public static string StringAt781()
	{
		return StringCache[781] ?? Lookup(781, 0, 0);
	}

	public static string StringAt782()
	{
		return StringCache[782] ?? Lookup(782, 0, 0);
	}

	public static string StringAt783()
	{
		return StringCache[783] ?? Lookup(783, 0, 0);
	}

	public static string StringAt784()
	{
		return StringCache[784] ?? Lookup(784, 0, 0);
	}

	public static string StringAt785()
	{
		return StringCache[785] ?? Lookup(785, 0, 0);
	}

	public static string StringAt786()
	{
		return StringCache[786] ?? Lookup(786, 0, 0);
	}

	public static string StringAt787()
	{
		return StringCache[787] ?? Lookup(787, 0, 0);
	}

	public static string StringAt788()
	{
		return StringCache[788] ?? Lookup(788, 0, 0);
	}

	public static string StringAt789()
	{
		return StringCache[789] ?? Lookup(789, 0, 0);
	}

	public static string StringAt790()
	{
		return StringCache[790] ?? Lookup(790, 0, 0);
	}

	public static string StringAt791()
	{
		return StringCache[791] ?? Lookup(791, 0, 0);
	}

	public static string StringAt792()
	{
		return StringCache[792] ?? Lookup(792, 0, 0);
	}

	public static string StringAt793()
	{
		return StringCache[793] ?? Lookup(793, 0, 0);
	}

	public static string StringAt794()
	{
		return StringCache[794] ?? Lookup(794, 0, 0);
	}

	public static string StringAt795()
	{
		return StringCache[795] ?? Lookup(795, 0, 0);
	}

	public static string StringAt796()
	{
		return StringCache[796] ?? Lookup(796, 0, 0);
	}

	public static string StringAt797()
	{
		return StringCache[797] ?? Lookup(797, 0, 0);
	}

	public static string StringAt798()
	{
		return StringCache[798] ?? Lookup(798, 0, 0);
	}

	public static string StringAt799()
	{
		return StringCache[799] ?? Lookup(799, 0, 0);
	}

	public static string StringAt800()
	{
		return StringCache[800] ?? Lookup(800, 0, 0);
	}

	public static string StringAt801()
	{
		return StringCache[801] ?? Lookup(801, 0, 0);
	}

	public static string StringAt802()
	{
		return StringCache[802] ?? Lookup(802, 0, 0);
	}

	public static string StringAt803()
	{
		return StringCache[803] ?? Lookup(803, 0, 0);
	}

	public static string StringAt804()
	{
		return StringCache[804] ?? Lookup(804, 0, 0);
	}

	public static string StringAt805()
	{
		return StringCache[805] ?? Lookup(805, 0, 0);
	}

	public static string StringAt806()
	{
		return StringCache[806] ?? Lookup(806, 0, 0);
	}

	public static string StringAt807()
	{
		return StringCache[807] ?? Lookup(807, 0, 0);
	}

	public static string StringAt808()
	{
		return StringCache[808] ?? Lookup(808, 0, 0);
	}

	public static string StringAt809()
	{
		return StringCache[809] ?? Lookup(809, 0, 0);
	}

	public static string StringAt810()
	{
		return StringCache[810] ?? Lookup(810, 0, 0);
	}

	public static string StringAt811()
	{
		return StringCache[811] ?? Lookup(811, 0, 0);
	}

	public static string StringAt812()
	{
		return StringCache[812] ?? Lookup(812, 0, 0);
	}

	public static string StringAt813()
	{
		return StringCache[813] ?? Lookup(813, 0, 0);
	}

	public static string StringAt814()
	{
		return StringCache[814] ?? Lookup(814, 0, 0);
	}

	public static string StringAt815()
	{
		return StringCache[815] ?? Lookup(815, 0, 0);
	}

	public static string StringAt816()
	{
		return StringCache[816] ?? Lookup(816, 0, 0);
	}

	public static string StringAt817()
	{
		return StringCache[817] ?? Lookup(817, 0, 0);
	}

	public static string StringAt818()
	{
		return StringCache[818] ?? Lookup(818, 0, 0);
	}

	public static string StringAt819()
	{
		return StringCache[819] ?? Lookup(819, 0, 0);
	}

	public static string StringAt820()
	{
		return StringCache[820] ?? Lookup(820, 0, 0);
	}

	public static string StringAt821()
	{
		return StringCache[821] ?? Lookup(821, 0, 0);
	}

	public static string StringAt822()
	{
		return StringCache[822] ?? Lookup(822, 0, 0);
	}

	public static string StringAt823()
	{
		return StringCache[823] ?? Lookup(823, 0, 0);
	}

	public static string StringAt824()
	{
		return StringCache[824] ?? Lookup(824, 0, 0);
	}

	public static string StringAt825()
	{
		return StringCache[825] ?? Lookup(825, 0, 0);
	}

	public static string StringAt826()
	{
		return StringCache[826] ?? Lookup(826, 0, 0);
	}

	public static string StringAt827()
	{
		return StringCache[827] ?? Lookup(827, 0, 0);
	}

	public static string StringAt828()
	{
		return StringCache[828] ?? Lookup(828, 0, 0);
	}

	public static string StringAt829()
	{
		return StringCache[829] ?? Lookup(829, 0, 0);
	}

	public static string StringAt830()
	{
		return StringCache[830] ?? Lookup(830, 0, 0);
	}

	public static string StringAt831()
	{
		return StringCache[831] ?? Lookup(831, 0, 0);
	}

	public static string StringAt832()
	{
		return StringCache[832] ?? Lookup(832, 0, 0);
	}

	public static string StringAt833()
	{
		return StringCache[833] ?? Lookup(833, 0, 0);
	}

	public static string StringAt834()
	{
		return StringCache[834] ?? Lookup(834, 0, 0);
	}

	public static string StringAt835()
	{
		return StringCache[835] ?? Lookup(835, 0, 0);
	}

	public static string StringAt836()
	{
		return StringCache[836] ?? Lookup(836, 0, 0);
	}

	/// <summary>
	/// Slot 837 has no accessor here, so the sequence steps from 836 to 838; slots 839 to 841, 845
	/// and 927 are likewise skipped below. Adding one means a new method whose array index and
	/// Lookup index are both that slot number.
	/// </summary>
	public static string StringAt838()
	{
		return StringCache[838] ?? Lookup(838, 0, 0);
	}

	/// <summary>
	/// Slots 842, 843 and 844 form a run of three, followed by the gap at 845.
	/// </summary>
	public static string StringAt842()
	{
		return StringCache[842] ?? Lookup(842, 0, 0);
	}

	public static string StringAt843()
	{
		return StringCache[843] ?? Lookup(843, 0, 0);
	}

	public static string StringAt844()
	{
		return StringCache[844] ?? Lookup(844, 0, 0);
	}

	public static string StringAt846()
	{
		return StringCache[846] ?? Lookup(846, 0, 0);
	}

	public static string StringAt847()
	{
		return StringCache[847] ?? Lookup(847, 0, 0);
	}

	public static string StringAt848()
	{
		return StringCache[848] ?? Lookup(848, 0, 0);
	}

	public static string StringAt849()
	{
		return StringCache[849] ?? Lookup(849, 0, 0);
	}

	public static string StringAt850()
	{
		return StringCache[850] ?? Lookup(850, 0, 0);
	}

	public static string StringAt851()
	{
		return StringCache[851] ?? Lookup(851, 0, 0);
	}

	public static string StringAt852()
	{
		return StringCache[852] ?? Lookup(852, 0, 0);
	}

	public static string StringAt853()
	{
		return StringCache[853] ?? Lookup(853, 0, 0);
	}

	public static string StringAt854()
	{
		return StringCache[854] ?? Lookup(854, 0, 0);
	}

	public static string StringAt855()
	{
		return StringCache[855] ?? Lookup(855, 0, 0);
	}

	public static string StringAt856()
	{
		return StringCache[856] ?? Lookup(856, 0, 0);
	}

	public static string StringAt857()
	{
		return StringCache[857] ?? Lookup(857, 0, 0);
	}

	public static string StringAt858()
	{
		return StringCache[858] ?? Lookup(858, 0, 0);
	}

	public static string StringAt859()
	{
		return StringCache[859] ?? Lookup(859, 0, 0);
	}

	public static string StringAt860()
	{
		return StringCache[860] ?? Lookup(860, 0, 0);
	}

	public static string StringAt861()
	{
		return StringCache[861] ?? Lookup(861, 0, 0);
	}

	public static string StringAt862()
	{
		return StringCache[862] ?? Lookup(862, 0, 0);
	}

	public static string StringAt863()
	{
		return StringCache[863] ?? Lookup(863, 0, 0);
	}

	public static string StringAt864()
	{
		return StringCache[864] ?? Lookup(864, 0, 0);
	}

	public static string StringAt865()
	{
		return StringCache[865] ?? Lookup(865, 0, 0);
	}

	public static string StringAt866()
	{
		return StringCache[866] ?? Lookup(866, 0, 0);
	}

	public static string StringAt867()
	{
		return StringCache[867] ?? Lookup(867, 0, 0);
	}

	public static string StringAt868()
	{
		return StringCache[868] ?? Lookup(868, 0, 0);
	}

	public static string StringAt869()
	{
		return StringCache[869] ?? Lookup(869, 0, 0);
	}

	public static string StringAt870()
	{
		return StringCache[870] ?? Lookup(870, 0, 0);
	}

	public static string StringAt871()
	{
		return StringCache[871] ?? Lookup(871, 0, 0);
	}

	public static string StringAt872()
	{
		return StringCache[872] ?? Lookup(872, 0, 0);
	}

	public static string StringAt873()
	{
		return StringCache[873] ?? Lookup(873, 0, 0);
	}

	public static string StringAt874()
	{
		return StringCache[874] ?? Lookup(874, 0, 0);
	}

	public static string StringAt875()
	{
		return StringCache[875] ?? Lookup(875, 0, 0);
	}

	public static string StringAt876()
	{
		return StringCache[876] ?? Lookup(876, 0, 0);
	}

	public static string StringAt877()
	{
		return StringCache[877] ?? Lookup(877, 0, 0);
	}

	public static string StringAt878()
	{
		return StringCache[878] ?? Lookup(878, 0, 0);
	}

	public static string StringAt879()
	{
		return StringCache[879] ?? Lookup(879, 0, 0);
	}

	public static string StringAt880()
	{
		return StringCache[880] ?? Lookup(880, 0, 0);
	}

	public static string StringAt881()
	{
		return StringCache[881] ?? Lookup(881, 0, 0);
	}

	public static string StringAt882()
	{
		return StringCache[882] ?? Lookup(882, 0, 0);
	}

	public static string StringAt883()
	{
		return StringCache[883] ?? Lookup(883, 0, 0);
	}

	public static string StringAt884()
	{
		return StringCache[884] ?? Lookup(884, 0, 0);
	}

	public static string StringAt885()
	{
		return StringCache[885] ?? Lookup(885, 0, 0);
	}

	public static string StringAt886()
	{
		return StringCache[886] ?? Lookup(886, 0, 0);
	}

	public static string StringAt887()
	{
		return StringCache[887] ?? Lookup(887, 0, 0);
	}

	public static string StringAt888()
	{
		return StringCache[888] ?? Lookup(888, 0, 0);
	}

	public static string StringAt889()
	{
		return StringCache[889] ?? Lookup(889, 0, 0);
	}

	public static string StringAt890()
	{
		return StringCache[890] ?? Lookup(890, 0, 0);
	}

	public static string StringAt891()
	{
		return StringCache[891] ?? Lookup(891, 0, 0);
	}

	public static string StringAt892()
	{
		return StringCache[892] ?? Lookup(892, 0, 0);
	}

	public static string StringAt893()
	{
		return StringCache[893] ?? Lookup(893, 0, 0);
	}

	public static string StringAt894()
	{
		return StringCache[894] ?? Lookup(894, 0, 0);
	}

	public static string StringAt895()
	{
		return StringCache[895] ?? Lookup(895, 0, 0);
	}

	public static string StringAt896()
	{
		return StringCache[896] ?? Lookup(896, 0, 0);
	}

	public static string StringAt897()
	{
		return StringCache[897] ?? Lookup(897, 0, 0);
	}

	public static string StringAt898()
	{
		return StringCache[898] ?? Lookup(898, 0, 0);
	}

	public static string StringAt899()
	{
		return StringCache[899] ?? Lookup(899, 0, 0);
	}

	public static string StringAt900()
	{
		return StringCache[900] ?? Lookup(900, 0, 0);
	}

	public static string StringAt901()
	{
		return StringCache[901] ?? Lookup(901, 0, 0);
	}

	public static string StringAt902()
	{
		return StringCache[902] ?? Lookup(902, 0, 0);
	}

	public static string StringAt903()
	{
		return StringCache[903] ?? Lookup(903, 0, 0);
	}

	public static string StringAt904()
	{
		return StringCache[904] ?? Lookup(904, 0, 0);
	}

	public static string StringAt905()
	{
		return StringCache[905] ?? Lookup(905, 0, 0);
	}

	public static string StringAt906()
	{
		return StringCache[906] ?? Lookup(906, 0, 0);
	}

	public static string StringAt907()
	{
		return StringCache[907] ?? Lookup(907, 0, 0);
	}

	public static string StringAt908()
	{
		return StringCache[908] ?? Lookup(908, 0, 0);
	}

	public static string StringAt909()
	{
		return StringCache[909] ?? Lookup(909, 0, 0);
	}

	public static string StringAt910()
	{
		return StringCache[910] ?? Lookup(910, 0, 0);
	}

	public static string StringAt911()
	{
		return StringCache[911] ?? Lookup(911, 0, 0);
	}

	public static string StringAt912()
	{
		return StringCache[912] ?? Lookup(912, 0, 0);
	}

	public static string StringAt913()
	{
		return StringCache[913] ?? Lookup(913, 0, 0);
	}

	public static string StringAt914()
	{
		return StringCache[914] ?? Lookup(914, 0, 0);
	}

	public static string StringAt915()
	{
		return StringCache[915] ?? Lookup(915, 0, 0);
	}

	public static string StringAt916()
	{
		return StringCache[916] ?? Lookup(916, 0, 0);
	}

	public static string StringAt917()
	{
		return StringCache[917] ?? Lookup(917, 0, 0);
	}

	public static string StringAt918()
	{
		return StringCache[918] ?? Lookup(918, 0, 0);
	}

	public static string StringAt919()
	{
		return StringCache[919] ?? Lookup(919, 0, 0);
	}

	public static string StringAt920()
	{
		return StringCache[920] ?? Lookup(920, 0, 0);
	}

	public static string StringAt921()
	{
		return StringCache[921] ?? Lookup(921, 0, 0);
	}

	public static string StringAt922()
	{
		return StringCache[922] ?? Lookup(922, 0, 0);
	}

	public static string StringAt923()
	{
		return StringCache[923] ?? Lookup(923, 0, 0);
	}

	public static string StringAt924()
	{
		return StringCache[924] ?? Lookup(924, 0, 0);
	}

	public static string StringAt925()
	{
		return StringCache[925] ?? Lookup(925, 0, 0);
	}

	public static string StringAt926()
	{
		return StringCache[926] ?? Lookup(926, 0, 0);
	}

	/// <summary>
	/// The long run from 846 ends at StringAt926, so slot 927 is skipped before the final run from
	/// 928 to 945.
	/// </summary>
	public static string StringAt928()
	{
		return StringCache[928] ?? Lookup(928, 0, 0);
	}

	public static string StringAt929()
	{
		return StringCache[929] ?? Lookup(929, 0, 0);
	}

	public static string StringAt930()
	{
		return StringCache[930] ?? Lookup(930, 0, 0);
	}

	public static string StringAt931()
	{
		return StringCache[931] ?? Lookup(931, 0, 0);
	}

	public static string StringAt932()
	{
		return StringCache[932] ?? Lookup(932, 0, 0);
	}

	public static string StringAt933()
	{
		return StringCache[933] ?? Lookup(933, 0, 0);
	}

	public static string StringAt934()
	{
		return StringCache[934] ?? Lookup(934, 0, 0);
	}

	public static string StringAt935()
	{
		return StringCache[935] ?? Lookup(935, 0, 0);
	}

	public static string StringAt936()
	{
		return StringCache[936] ?? Lookup(936, 0, 0);
	}

	public static string StringAt937()
	{
		return StringCache[937] ?? Lookup(937, 0, 0);
	}

	public static string StringAt938()
	{
		return StringCache[938] ?? Lookup(938, 0, 0);
	}

	public static string StringAt939()
	{
		return StringCache[939] ?? Lookup(939, 0, 0);
	}

	public static string StringAt940()
	{
		return StringCache[940] ?? Lookup(940, 0, 0);
	}

	public static string StringAt941()
	{
		return StringCache[941] ?? Lookup(941, 0, 0);
	}

	public static string StringAt942()
	{
		return StringCache[942] ?? Lookup(942, 0, 0);
	}

	public static string StringAt943()
	{
		return StringCache[943] ?? Lookup(943, 0, 0);
	}

	public static string StringAt944()
	{
		return StringCache[944] ?? Lookup(944, 0, 0);
	}

	/// <summary>
	/// Slot 945 is the last valid index of the 946-element array. An accessor with index 946 or
	/// more would throw IndexOutOfRangeException on the array read before Lookup could run, so the
	/// array size has to grow with any higher entry.
	/// </summary>
	public static string StringAt945()
	{
		return StringCache[945] ?? Lookup(945, 0, 0);
	}
}
