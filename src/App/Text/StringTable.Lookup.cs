namespace App.Text;

/// <summary>
/// The rest of the string table: its cache, its lookup, the short-named accessors and the entries
/// from 749 on. The string data behind the table is hidden and is not part of this source, so aie
/// cannot produce an entry: it throws, and every caller stops at that point. The start positions
/// and lengths of these entries are unknown and are passed as 0 and 0. The entries of the
/// short-named accessors lie below 375 in an unknown order: each reads a slot of its own, numbered
/// here in the order the accessors are listed, which is not the table's order.
/// </summary>
internal partial class StringTable
{
	private static readonly string?[] StringCache = new string?[946];

	private static string aie(int index, int start, int length)
	{
		throw new InvalidOperationException($"String table entry {index} is hidden: its data is not part of this source.");
	}

	public static string d()
	{
		return StringCache[0] ?? aie(0, 0, 0);
	}

	public static string e()
	{
		return StringCache[1] ?? aie(1, 0, 0);
	}

	public static string E()
	{
		return StringCache[2] ?? aie(2, 0, 0);
	}

	public static string f()
	{
		return StringCache[3] ?? aie(3, 0, 0);
	}

	public static string F()
	{
		return StringCache[4] ?? aie(4, 0, 0);
	}

	public static string g()
	{
		return StringCache[5] ?? aie(5, 0, 0);
	}

	public static string G()
	{
		return StringCache[6] ?? aie(6, 0, 0);
	}

	public static string h()
	{
		return StringCache[7] ?? aie(7, 0, 0);
	}

	public static string H()
	{
		return StringCache[8] ?? aie(8, 0, 0);
	}

	public static string i()
	{
		return StringCache[9] ?? aie(9, 0, 0);
	}

	public static string I()
	{
		return StringCache[10] ?? aie(10, 0, 0);
	}

	public static string j()
	{
		return StringCache[11] ?? aie(11, 0, 0);
	}

	public static string J()
	{
		return StringCache[12] ?? aie(12, 0, 0);
	}

	public static string bu()
	{
		return StringCache[13] ?? aie(13, 0, 0);
	}

	public static string bU()
	{
		return StringCache[14] ?? aie(14, 0, 0);
	}

	public static string Cg()
	{
		return StringCache[15] ?? aie(15, 0, 0);
	}

	public static string cl()
	{
		return StringCache[16] ?? aie(16, 0, 0);
	}

	public static string cL()
	{
		return StringCache[17] ?? aie(17, 0, 0);
	}

	public static string cm()
	{
		return StringCache[18] ?? aie(18, 0, 0);
	}

	public static string cN()
	{
		return StringCache[19] ?? aie(19, 0, 0);
	}

	public static string cr()
	{
		return StringCache[20] ?? aie(20, 0, 0);
	}

	public static string cz()
	{
		return StringCache[21] ?? aie(21, 0, 0);
	}

	public static string DA()
	{
		return StringCache[22] ?? aie(22, 0, 0);
	}

	public static string Dc()
	{
		return StringCache[23] ?? aie(23, 0, 0);
	}

	public static string DC()
	{
		return StringCache[24] ?? aie(24, 0, 0);
	}

	public static string Dd()
	{
		return StringCache[25] ?? aie(25, 0, 0);
	}

	public static string DD()
	{
		return StringCache[26] ?? aie(26, 0, 0);
	}

	public static string De()
	{
		return StringCache[27] ?? aie(27, 0, 0);
	}

	public static string DE()
	{
		return StringCache[28] ?? aie(28, 0, 0);
	}

	public static string DF()
	{
		return StringCache[29] ?? aie(29, 0, 0);
	}

	public static string Dl()
	{
		return StringCache[30] ?? aie(30, 0, 0);
	}

	public static string DL()
	{
		return StringCache[31] ?? aie(31, 0, 0);
	}

	public static string DM()
	{
		return StringCache[32] ?? aie(32, 0, 0);
	}

	public static string Dn()
	{
		return StringCache[33] ?? aie(33, 0, 0);
	}

	public static string DN()
	{
		return StringCache[34] ?? aie(34, 0, 0);
	}

	public static string Do()
	{
		return StringCache[35] ?? aie(35, 0, 0);
	}

	public static string DO()
	{
		return StringCache[36] ?? aie(36, 0, 0);
	}

	public static string Dp()
	{
		return StringCache[37] ?? aie(37, 0, 0);
	}

	public static string DQ()
	{
		return StringCache[38] ?? aie(38, 0, 0);
	}

	public static string StringAt749()
	{
		return StringCache[749] ?? aie(749, 0, 0);
	}

	public static string StringAt750()
	{
		return StringCache[750] ?? aie(750, 0, 0);
	}

	public static string StringAt751()
	{
		return StringCache[751] ?? aie(751, 0, 0);
	}

	public static string StringAt752()
	{
		return StringCache[752] ?? aie(752, 0, 0);
	}

	public static string StringAt753()
	{
		return StringCache[753] ?? aie(753, 0, 0);
	}

	public static string StringAt754()
	{
		return StringCache[754] ?? aie(754, 0, 0);
	}

	public static string StringAt755()
	{
		return StringCache[755] ?? aie(755, 0, 0);
	}

	public static string StringAt756()
	{
		return StringCache[756] ?? aie(756, 0, 0);
	}

	public static string StringAt757()
	{
		return StringCache[757] ?? aie(757, 0, 0);
	}

	public static string StringAt758()
	{
		return StringCache[758] ?? aie(758, 0, 0);
	}

	public static string StringAt759()
	{
		return StringCache[759] ?? aie(759, 0, 0);
	}

	public static string StringAt760()
	{
		return StringCache[760] ?? aie(760, 0, 0);
	}

	public static string StringAt761()
	{
		return StringCache[761] ?? aie(761, 0, 0);
	}

	public static string StringAt762()
	{
		return StringCache[762] ?? aie(762, 0, 0);
	}

	public static string StringAt763()
	{
		return StringCache[763] ?? aie(763, 0, 0);
	}

	public static string StringAt764()
	{
		return StringCache[764] ?? aie(764, 0, 0);
	}

	public static string StringAt765()
	{
		return StringCache[765] ?? aie(765, 0, 0);
	}

	public static string StringAt766()
	{
		return StringCache[766] ?? aie(766, 0, 0);
	}

	public static string StringAt767()
	{
		return StringCache[767] ?? aie(767, 0, 0);
	}

	public static string StringAt768()
	{
		return StringCache[768] ?? aie(768, 0, 0);
	}

	public static string StringAt769()
	{
		return StringCache[769] ?? aie(769, 0, 0);
	}

	public static string StringAt770()
	{
		return StringCache[770] ?? aie(770, 0, 0);
	}

	public static string StringAt771()
	{
		return StringCache[771] ?? aie(771, 0, 0);
	}

	public static string StringAt772()
	{
		return StringCache[772] ?? aie(772, 0, 0);
	}

	public static string StringAt773()
	{
		return StringCache[773] ?? aie(773, 0, 0);
	}

	public static string StringAt774()
	{
		return StringCache[774] ?? aie(774, 0, 0);
	}

	public static string StringAt775()
	{
		return StringCache[775] ?? aie(775, 0, 0);
	}

	public static string StringAt776()
	{
		return StringCache[776] ?? aie(776, 0, 0);
	}

	public static string StringAt777()
	{
		return StringCache[777] ?? aie(777, 0, 0);
	}

	public static string StringAt778()
	{
		return StringCache[778] ?? aie(778, 0, 0);
	}

	public static string StringAt779()
	{
		return StringCache[779] ?? aie(779, 0, 0);
	}

	public static string StringAt780()
	{
		return StringCache[780] ?? aie(780, 0, 0);
	}

	public static string StringAt781()
	{
		return StringCache[781] ?? aie(781, 0, 0);
	}

	public static string StringAt782()
	{
		return StringCache[782] ?? aie(782, 0, 0);
	}

	public static string StringAt783()
	{
		return StringCache[783] ?? aie(783, 0, 0);
	}

	public static string StringAt784()
	{
		return StringCache[784] ?? aie(784, 0, 0);
	}

	public static string StringAt785()
	{
		return StringCache[785] ?? aie(785, 0, 0);
	}

	public static string StringAt786()
	{
		return StringCache[786] ?? aie(786, 0, 0);
	}

	public static string StringAt787()
	{
		return StringCache[787] ?? aie(787, 0, 0);
	}

	public static string StringAt788()
	{
		return StringCache[788] ?? aie(788, 0, 0);
	}

	public static string StringAt789()
	{
		return StringCache[789] ?? aie(789, 0, 0);
	}

	public static string StringAt790()
	{
		return StringCache[790] ?? aie(790, 0, 0);
	}

	public static string StringAt791()
	{
		return StringCache[791] ?? aie(791, 0, 0);
	}

	public static string StringAt792()
	{
		return StringCache[792] ?? aie(792, 0, 0);
	}

	public static string StringAt793()
	{
		return StringCache[793] ?? aie(793, 0, 0);
	}

	public static string StringAt794()
	{
		return StringCache[794] ?? aie(794, 0, 0);
	}

	public static string StringAt795()
	{
		return StringCache[795] ?? aie(795, 0, 0);
	}

	public static string StringAt796()
	{
		return StringCache[796] ?? aie(796, 0, 0);
	}

	public static string StringAt797()
	{
		return StringCache[797] ?? aie(797, 0, 0);
	}

	public static string StringAt798()
	{
		return StringCache[798] ?? aie(798, 0, 0);
	}

	public static string StringAt799()
	{
		return StringCache[799] ?? aie(799, 0, 0);
	}

	public static string StringAt800()
	{
		return StringCache[800] ?? aie(800, 0, 0);
	}

	public static string StringAt801()
	{
		return StringCache[801] ?? aie(801, 0, 0);
	}

	public static string StringAt802()
	{
		return StringCache[802] ?? aie(802, 0, 0);
	}

	public static string StringAt803()
	{
		return StringCache[803] ?? aie(803, 0, 0);
	}

	public static string StringAt804()
	{
		return StringCache[804] ?? aie(804, 0, 0);
	}

	public static string StringAt805()
	{
		return StringCache[805] ?? aie(805, 0, 0);
	}

	public static string StringAt806()
	{
		return StringCache[806] ?? aie(806, 0, 0);
	}

	public static string StringAt807()
	{
		return StringCache[807] ?? aie(807, 0, 0);
	}

	public static string StringAt808()
	{
		return StringCache[808] ?? aie(808, 0, 0);
	}

	public static string StringAt809()
	{
		return StringCache[809] ?? aie(809, 0, 0);
	}

	public static string StringAt810()
	{
		return StringCache[810] ?? aie(810, 0, 0);
	}

	public static string StringAt811()
	{
		return StringCache[811] ?? aie(811, 0, 0);
	}

	public static string StringAt812()
	{
		return StringCache[812] ?? aie(812, 0, 0);
	}

	public static string StringAt813()
	{
		return StringCache[813] ?? aie(813, 0, 0);
	}

	public static string StringAt814()
	{
		return StringCache[814] ?? aie(814, 0, 0);
	}

	public static string StringAt815()
	{
		return StringCache[815] ?? aie(815, 0, 0);
	}

	public static string StringAt816()
	{
		return StringCache[816] ?? aie(816, 0, 0);
	}

	public static string StringAt817()
	{
		return StringCache[817] ?? aie(817, 0, 0);
	}

	public static string StringAt818()
	{
		return StringCache[818] ?? aie(818, 0, 0);
	}

	public static string StringAt819()
	{
		return StringCache[819] ?? aie(819, 0, 0);
	}

	public static string StringAt820()
	{
		return StringCache[820] ?? aie(820, 0, 0);
	}

	public static string StringAt821()
	{
		return StringCache[821] ?? aie(821, 0, 0);
	}

	public static string StringAt822()
	{
		return StringCache[822] ?? aie(822, 0, 0);
	}

	public static string StringAt823()
	{
		return StringCache[823] ?? aie(823, 0, 0);
	}

	public static string StringAt824()
	{
		return StringCache[824] ?? aie(824, 0, 0);
	}

	public static string StringAt825()
	{
		return StringCache[825] ?? aie(825, 0, 0);
	}

	public static string StringAt826()
	{
		return StringCache[826] ?? aie(826, 0, 0);
	}

	public static string StringAt827()
	{
		return StringCache[827] ?? aie(827, 0, 0);
	}

	public static string StringAt828()
	{
		return StringCache[828] ?? aie(828, 0, 0);
	}

	public static string StringAt829()
	{
		return StringCache[829] ?? aie(829, 0, 0);
	}

	public static string StringAt830()
	{
		return StringCache[830] ?? aie(830, 0, 0);
	}

	public static string StringAt831()
	{
		return StringCache[831] ?? aie(831, 0, 0);
	}

	public static string StringAt832()
	{
		return StringCache[832] ?? aie(832, 0, 0);
	}

	public static string StringAt833()
	{
		return StringCache[833] ?? aie(833, 0, 0);
	}

	public static string StringAt834()
	{
		return StringCache[834] ?? aie(834, 0, 0);
	}

	public static string StringAt835()
	{
		return StringCache[835] ?? aie(835, 0, 0);
	}

	public static string StringAt836()
	{
		return StringCache[836] ?? aie(836, 0, 0);
	}

	public static string StringAt838()
	{
		return StringCache[838] ?? aie(838, 0, 0);
	}

	public static string StringAt842()
	{
		return StringCache[842] ?? aie(842, 0, 0);
	}

	public static string StringAt843()
	{
		return StringCache[843] ?? aie(843, 0, 0);
	}

	public static string StringAt844()
	{
		return StringCache[844] ?? aie(844, 0, 0);
	}

	public static string StringAt846()
	{
		return StringCache[846] ?? aie(846, 0, 0);
	}

	public static string StringAt847()
	{
		return StringCache[847] ?? aie(847, 0, 0);
	}

	public static string StringAt848()
	{
		return StringCache[848] ?? aie(848, 0, 0);
	}

	public static string StringAt849()
	{
		return StringCache[849] ?? aie(849, 0, 0);
	}

	public static string StringAt850()
	{
		return StringCache[850] ?? aie(850, 0, 0);
	}

	public static string StringAt851()
	{
		return StringCache[851] ?? aie(851, 0, 0);
	}

	public static string StringAt852()
	{
		return StringCache[852] ?? aie(852, 0, 0);
	}

	public static string StringAt853()
	{
		return StringCache[853] ?? aie(853, 0, 0);
	}

	public static string StringAt854()
	{
		return StringCache[854] ?? aie(854, 0, 0);
	}

	public static string StringAt855()
	{
		return StringCache[855] ?? aie(855, 0, 0);
	}

	public static string StringAt856()
	{
		return StringCache[856] ?? aie(856, 0, 0);
	}

	public static string StringAt857()
	{
		return StringCache[857] ?? aie(857, 0, 0);
	}

	public static string StringAt858()
	{
		return StringCache[858] ?? aie(858, 0, 0);
	}

	public static string StringAt859()
	{
		return StringCache[859] ?? aie(859, 0, 0);
	}

	public static string StringAt860()
	{
		return StringCache[860] ?? aie(860, 0, 0);
	}

	public static string StringAt861()
	{
		return StringCache[861] ?? aie(861, 0, 0);
	}

	public static string StringAt862()
	{
		return StringCache[862] ?? aie(862, 0, 0);
	}

	public static string StringAt863()
	{
		return StringCache[863] ?? aie(863, 0, 0);
	}

	public static string StringAt864()
	{
		return StringCache[864] ?? aie(864, 0, 0);
	}

	public static string StringAt865()
	{
		return StringCache[865] ?? aie(865, 0, 0);
	}

	public static string StringAt866()
	{
		return StringCache[866] ?? aie(866, 0, 0);
	}

	public static string StringAt867()
	{
		return StringCache[867] ?? aie(867, 0, 0);
	}

	public static string StringAt868()
	{
		return StringCache[868] ?? aie(868, 0, 0);
	}

	public static string StringAt869()
	{
		return StringCache[869] ?? aie(869, 0, 0);
	}

	public static string StringAt870()
	{
		return StringCache[870] ?? aie(870, 0, 0);
	}

	public static string StringAt871()
	{
		return StringCache[871] ?? aie(871, 0, 0);
	}

	public static string StringAt872()
	{
		return StringCache[872] ?? aie(872, 0, 0);
	}

	public static string StringAt873()
	{
		return StringCache[873] ?? aie(873, 0, 0);
	}

	public static string StringAt874()
	{
		return StringCache[874] ?? aie(874, 0, 0);
	}

	public static string StringAt875()
	{
		return StringCache[875] ?? aie(875, 0, 0);
	}

	public static string StringAt876()
	{
		return StringCache[876] ?? aie(876, 0, 0);
	}

	public static string StringAt877()
	{
		return StringCache[877] ?? aie(877, 0, 0);
	}

	public static string StringAt878()
	{
		return StringCache[878] ?? aie(878, 0, 0);
	}

	public static string StringAt879()
	{
		return StringCache[879] ?? aie(879, 0, 0);
	}

	public static string StringAt880()
	{
		return StringCache[880] ?? aie(880, 0, 0);
	}

	public static string StringAt881()
	{
		return StringCache[881] ?? aie(881, 0, 0);
	}

	public static string StringAt882()
	{
		return StringCache[882] ?? aie(882, 0, 0);
	}

	public static string StringAt883()
	{
		return StringCache[883] ?? aie(883, 0, 0);
	}

	public static string StringAt884()
	{
		return StringCache[884] ?? aie(884, 0, 0);
	}

	public static string StringAt885()
	{
		return StringCache[885] ?? aie(885, 0, 0);
	}

	public static string StringAt886()
	{
		return StringCache[886] ?? aie(886, 0, 0);
	}

	public static string StringAt887()
	{
		return StringCache[887] ?? aie(887, 0, 0);
	}

	public static string StringAt888()
	{
		return StringCache[888] ?? aie(888, 0, 0);
	}

	public static string StringAt889()
	{
		return StringCache[889] ?? aie(889, 0, 0);
	}

	public static string StringAt890()
	{
		return StringCache[890] ?? aie(890, 0, 0);
	}

	public static string StringAt891()
	{
		return StringCache[891] ?? aie(891, 0, 0);
	}

	public static string StringAt892()
	{
		return StringCache[892] ?? aie(892, 0, 0);
	}

	public static string StringAt893()
	{
		return StringCache[893] ?? aie(893, 0, 0);
	}

	public static string StringAt894()
	{
		return StringCache[894] ?? aie(894, 0, 0);
	}

	public static string StringAt895()
	{
		return StringCache[895] ?? aie(895, 0, 0);
	}

	public static string StringAt896()
	{
		return StringCache[896] ?? aie(896, 0, 0);
	}

	public static string StringAt897()
	{
		return StringCache[897] ?? aie(897, 0, 0);
	}

	public static string StringAt898()
	{
		return StringCache[898] ?? aie(898, 0, 0);
	}

	public static string StringAt899()
	{
		return StringCache[899] ?? aie(899, 0, 0);
	}

	public static string StringAt900()
	{
		return StringCache[900] ?? aie(900, 0, 0);
	}

	public static string StringAt901()
	{
		return StringCache[901] ?? aie(901, 0, 0);
	}

	public static string StringAt902()
	{
		return StringCache[902] ?? aie(902, 0, 0);
	}

	public static string StringAt903()
	{
		return StringCache[903] ?? aie(903, 0, 0);
	}

	public static string StringAt904()
	{
		return StringCache[904] ?? aie(904, 0, 0);
	}

	public static string StringAt905()
	{
		return StringCache[905] ?? aie(905, 0, 0);
	}

	public static string StringAt906()
	{
		return StringCache[906] ?? aie(906, 0, 0);
	}

	public static string StringAt907()
	{
		return StringCache[907] ?? aie(907, 0, 0);
	}

	public static string StringAt908()
	{
		return StringCache[908] ?? aie(908, 0, 0);
	}

	public static string StringAt909()
	{
		return StringCache[909] ?? aie(909, 0, 0);
	}

	public static string StringAt910()
	{
		return StringCache[910] ?? aie(910, 0, 0);
	}

	public static string StringAt911()
	{
		return StringCache[911] ?? aie(911, 0, 0);
	}

	public static string StringAt912()
	{
		return StringCache[912] ?? aie(912, 0, 0);
	}

	public static string StringAt913()
	{
		return StringCache[913] ?? aie(913, 0, 0);
	}

	public static string StringAt914()
	{
		return StringCache[914] ?? aie(914, 0, 0);
	}

	public static string StringAt915()
	{
		return StringCache[915] ?? aie(915, 0, 0);
	}

	public static string StringAt916()
	{
		return StringCache[916] ?? aie(916, 0, 0);
	}

	public static string StringAt917()
	{
		return StringCache[917] ?? aie(917, 0, 0);
	}

	public static string StringAt918()
	{
		return StringCache[918] ?? aie(918, 0, 0);
	}

	public static string StringAt919()
	{
		return StringCache[919] ?? aie(919, 0, 0);
	}

	public static string StringAt920()
	{
		return StringCache[920] ?? aie(920, 0, 0);
	}

	public static string StringAt921()
	{
		return StringCache[921] ?? aie(921, 0, 0);
	}

	public static string StringAt922()
	{
		return StringCache[922] ?? aie(922, 0, 0);
	}

	public static string StringAt923()
	{
		return StringCache[923] ?? aie(923, 0, 0);
	}

	public static string StringAt924()
	{
		return StringCache[924] ?? aie(924, 0, 0);
	}

	public static string StringAt925()
	{
		return StringCache[925] ?? aie(925, 0, 0);
	}

	public static string StringAt926()
	{
		return StringCache[926] ?? aie(926, 0, 0);
	}

	public static string StringAt928()
	{
		return StringCache[928] ?? aie(928, 0, 0);
	}

	public static string StringAt929()
	{
		return StringCache[929] ?? aie(929, 0, 0);
	}

	public static string StringAt930()
	{
		return StringCache[930] ?? aie(930, 0, 0);
	}

	public static string StringAt931()
	{
		return StringCache[931] ?? aie(931, 0, 0);
	}

	public static string StringAt932()
	{
		return StringCache[932] ?? aie(932, 0, 0);
	}

	public static string StringAt933()
	{
		return StringCache[933] ?? aie(933, 0, 0);
	}

	public static string StringAt934()
	{
		return StringCache[934] ?? aie(934, 0, 0);
	}

	public static string StringAt935()
	{
		return StringCache[935] ?? aie(935, 0, 0);
	}

	public static string StringAt936()
	{
		return StringCache[936] ?? aie(936, 0, 0);
	}

	public static string StringAt937()
	{
		return StringCache[937] ?? aie(937, 0, 0);
	}

	public static string StringAt938()
	{
		return StringCache[938] ?? aie(938, 0, 0);
	}

	public static string StringAt939()
	{
		return StringCache[939] ?? aie(939, 0, 0);
	}

	public static string StringAt940()
	{
		return StringCache[940] ?? aie(940, 0, 0);
	}

	public static string StringAt941()
	{
		return StringCache[941] ?? aie(941, 0, 0);
	}

	public static string StringAt942()
	{
		return StringCache[942] ?? aie(942, 0, 0);
	}

	public static string StringAt943()
	{
		return StringCache[943] ?? aie(943, 0, 0);
	}

	public static string StringAt944()
	{
		return StringCache[944] ?? aie(944, 0, 0);
	}

	public static string StringAt945()
	{
		return StringCache[945] ?? aie(945, 0, 0);
	}
}
