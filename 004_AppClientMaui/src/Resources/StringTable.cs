/*
 * Serves numbered strings through one static method per index. Each method returns the Entries
 * element at its index and, only when that element is null, falls back to igp, called with the
 * same index and two more integers. The methods never call one another and share only Entries and
 * igp, so the order in which callers use them does not matter to this code. Across the run, each
 * call's second integer equals the previous call's second plus third integers, so the spans chain
 * end to end with no gaps or overlaps: 6715 passes 129471 and 26, and 129471 + 26 = 129497 is what
 * 6716 passes.
 */
namespace Resources
{
	internal partial class StringTable
	{
		/// <summary>
		/// Three places hold the same number, 6715: the method name, the Entries index and igp's
		/// first argument. A new or edited method must keep all three equal, or it reads one slot
		/// and passes another. Entries is indexed before ?? is evaluated, so an index past the
		/// array's end throws IndexOutOfRangeException instead of reaching igp.
		/// </summary>
		public static string LookupString6715() { return Entries[6715] ?? igp(6715, 129471, 26); }
		/// <summary>
		/// The chain in action: 6715 ended at 129471 + 26 = 129497, and this call starts there. It
		/// ends at 129497 + 18 = 129515, which is where 6717 starts.
		/// </summary>
		public static string LookupString6716() { return Entries[6716] ?? igp(6716, 129497, 18); }
		public static string LookupString6717() { return Entries[6717] ?? igp(6717, 129515, 9); }
		/// <summary>
		/// Span sizes vary freely. This one is 64 and 6719 takes 93, so 129524 + 64 = 129588 and
		/// 129588 + 93 = 129681, the second argument of 6720.
		/// </summary>
		public static string LookupString6718() { return Entries[6718] ?? igp(6718, 129524, 64); }
		public static string LookupString6719() { return Entries[6719] ?? igp(6719, 129588, 93); }
		/// <summary>
		/// 129681 + 16 = 129697 feeds 6721, and 129697 + 34 = 129731 feeds 6722.
		/// </summary>
		public static string LookupString6720() { return Entries[6720] ?? igp(6720, 129681, 16); }
		public static string LookupString6721() { return Entries[6721] ?? igp(6721, 129697, 34); }
		public static string LookupString6722() { return Entries[6722] ?? igp(6722, 129731, 9); }
		public static string LookupString6723() { return Entries[6723] ?? igp(6723, 129740, 16); }
		public static string LookupString6724() { return Entries[6724] ?? igp(6724, 129756, 26); }
		/// <summary>
		/// A 3-wide span follows the same rule as the large ones: 129782 + 3 = 129785, the second
		/// argument of 6726.
		/// </summary>
		public static string LookupString6725() { return Entries[6725] ?? igp(6725, 129782, 3); }
		public static string LookupString6726() { return Entries[6726] ?? igp(6726, 129785, 9); }
		public static string LookupString6727() { return Entries[6727] ?? igp(6727, 129794, 30); }
		public static string LookupString6728() { return Entries[6728] ?? igp(6728, 129824, 15); }
		public static string LookupString6729() { return Entries[6729] ?? igp(6729, 129839, 4); }
		/// <summary>
		/// 129843 + 27 = 129870 for 6731, then 129870 + 22 = 129892 for 6732.
		/// </summary>
		public static string LookupString6730() { return Entries[6730] ?? igp(6730, 129843, 27); }
		public static string LookupString6731() { return Entries[6731] ?? igp(6731, 129870, 22); }
		public static string LookupString6732() { return Entries[6732] ?? igp(6732, 129892, 13); }
		public static string LookupString6733() { return Entries[6733] ?? igp(6733, 129905, 23); }
		public static string LookupString6734() { return Entries[6734] ?? igp(6734, 129928, 16); }
		public static string LookupString6735() { return Entries[6735] ?? igp(6735, 129944, 10); }
		/// <summary>
		/// Two wide spans in a row. 129954 + 68 = 130022 feeds 6737, and 130022 + 101 = 130123
		/// feeds 6738; this is the first third argument above 100 in the run.
		/// </summary>
		public static string LookupString6736() { return Entries[6736] ?? igp(6736, 129954, 68); }
		public static string LookupString6737() { return Entries[6737] ?? igp(6737, 130022, 101); }
		public static string LookupString6738() { return Entries[6738] ?? igp(6738, 130123, 3); }
		public static string LookupString6739() { return Entries[6739] ?? igp(6739, 130126, 14); }
		public static string LookupString6740() { return Entries[6740] ?? igp(6740, 130140, 79); }
		public static string LookupString6741() { return Entries[6741] ?? igp(6741, 130219, 10); }
		public static string LookupString6742() { return Entries[6742] ?? igp(6742, 130229, 21); }
		public static string LookupString6743() { return Entries[6743] ?? igp(6743, 130250, 77); }
		public static string LookupString6744() { return Entries[6744] ?? igp(6744, 130327, 17); }
		/// <summary>
		/// A 124-wide span: 130344 + 124 = 130468, the start used by 6746. Editing any one third
		/// argument shifts where its span ends, so keeping the end-to-end chain means moving every
		/// later second argument by the same amount.
		/// </summary>
		public static string LookupString6745() { return Entries[6745] ?? igp(6745, 130344, 124); }
		public static string LookupString6746() { return Entries[6746] ?? igp(6746, 130468, 9); }
		public static string LookupString6747() { return Entries[6747] ?? igp(6747, 130477, 7); }
		public static string LookupString6748() { return Entries[6748] ?? igp(6748, 130484, 23); }
		public static string LookupString6749() { return Entries[6749] ?? igp(6749, 130507, 29); }
		public static string LookupString6750() { return Entries[6750] ?? igp(6750, 130536, 4); }
		/// <summary>
		/// Four equal spans of 12 run from 6751 to 6754. They start at 130540, 130552, 130564 and
		/// 130576, and end at 130588 for 6755.
		/// </summary>
		public static string LookupString6751() { return Entries[6751] ?? igp(6751, 130540, 12); }
		public static string LookupString6752() { return Entries[6752] ?? igp(6752, 130552, 12); }
		public static string LookupString6753() { return Entries[6753] ?? igp(6753, 130564, 12); }
		public static string LookupString6754() { return Entries[6754] ?? igp(6754, 130576, 12); }
		/// <summary>
		/// 6755 and 6756 both take 19, starting at 130588 and then 130607; the chain resumes at
		/// 130626 with 6757.
		/// </summary>
		public static string LookupString6755() { return Entries[6755] ?? igp(6755, 130588, 19); }
		public static string LookupString6756() { return Entries[6756] ?? igp(6756, 130607, 19); }
		public static string LookupString6757() { return Entries[6757] ?? igp(6757, 130626, 14); }
		/// <summary>
		/// Three spans of 17 (6758 to 6760) start at 130640, 130657 and 130674. The last one ends
		/// at 130691, where the 13-wide run begins.
		/// </summary>
		public static string LookupString6758() { return Entries[6758] ?? igp(6758, 130640, 17); }
		public static string LookupString6759() { return Entries[6759] ?? igp(6759, 130657, 17); }
		public static string LookupString6760() { return Entries[6760] ?? igp(6760, 130674, 17); }
		/// <summary>
		/// Four spans of 13 (6761 to 6764) end at 130691 + 4 × 13 = 130743. That is where the four
		/// 16-wide spans of 6765 to 6768 begin, ending at 130743 + 64 = 130807.
		/// </summary>
		public static string LookupString6761() { return Entries[6761] ?? igp(6761, 130691, 13); }
		public static string LookupString6762() { return Entries[6762] ?? igp(6762, 130704, 13); }
		public static string LookupString6763() { return Entries[6763] ?? igp(6763, 130717, 13); }
		public static string LookupString6764() { return Entries[6764] ?? igp(6764, 130730, 13); }
		public static string LookupString6765() { return Entries[6765] ?? igp(6765, 130743, 16); }
		public static string LookupString6766() { return Entries[6766] ?? igp(6766, 130759, 16); }
		public static string LookupString6767() { return Entries[6767] ?? igp(6767, 130775, 16); }
		public static string LookupString6768() { return Entries[6768] ?? igp(6768, 130791, 16); }
		/// <summary>
		/// Three spans of 18 (6769 to 6771) start at 130807, 130825 and 130843. They end at 130861,
		/// the start used by 6772.
		/// </summary>
		public static string LookupString6769() { return Entries[6769] ?? igp(6769, 130807, 18); }
		public static string LookupString6770() { return Entries[6770] ?? igp(6770, 130825, 18); }
		public static string LookupString6771() { return Entries[6771] ?? igp(6771, 130843, 18); }
		public static string LookupString6772() { return Entries[6772] ?? igp(6772, 130861, 9); }
		public static string LookupString6773() { return Entries[6773] ?? igp(6773, 130870, 18); }
		public static string LookupString6774() { return Entries[6774] ?? igp(6774, 130888, 24); }
		/// <summary>
		/// 130912 + 33 = 130945 for 6776, then 130945 + 12 = 130957 for 6777.
		/// </summary>
		public static string LookupString6775() { return Entries[6775] ?? igp(6775, 130912, 33); }
		public static string LookupString6776() { return Entries[6776] ?? igp(6776, 130945, 12); }
		public static string LookupString6777() { return Entries[6777] ?? igp(6777, 130957, 11); }
		public static string LookupString6778() { return Entries[6778] ?? igp(6778, 130968, 5); }
		public static string LookupString6779() { return Entries[6779] ?? igp(6779, 130973, 46); }
		public static string LookupString6780() { return Entries[6780] ?? igp(6780, 131019, 24); }
		/// <summary>
		/// 6781 to 6783 take 65, 72 and 62: 131043 + 65 = 131108, 131108 + 72 = 131180, and 131180
		/// + 62 = 131242, the start of 6784.
		/// </summary>
		public static string LookupString6781() { return Entries[6781] ?? igp(6781, 131043, 65); }
		public static string LookupString6782() { return Entries[6782] ?? igp(6782, 131108, 72); }
		public static string LookupString6783() { return Entries[6783] ?? igp(6783, 131180, 62); }
		public static string LookupString6784() { return Entries[6784] ?? igp(6784, 131242, 12); }
		public static string LookupString6785() { return Entries[6785] ?? igp(6785, 131254, 13); }
		public static string LookupString6786() { return Entries[6786] ?? igp(6786, 131267, 9); }
		public static string LookupString6787() { return Entries[6787] ?? igp(6787, 131276, 9); }
		public static string LookupString6788() { return Entries[6788] ?? igp(6788, 131285, 9); }
		public static string LookupString6789() { return Entries[6789] ?? igp(6789, 131294, 11); }
		public static string LookupString6790() { return Entries[6790] ?? igp(6790, 131305, 10); }
		public static string LookupString6791() { return Entries[6791] ?? igp(6791, 131315, 10); }
		public static string LookupString6792() { return Entries[6792] ?? igp(6792, 131325, 7); }
		public static string LookupString6793() { return Entries[6793] ?? igp(6793, 131332, 13); }
		public static string LookupString6794() { return Entries[6794] ?? igp(6794, 131345, 12); }
		public static string LookupString6795() { return Entries[6795] ?? igp(6795, 131357, 12); }
		public static string LookupString6796() { return Entries[6796] ?? igp(6796, 131369, 15); }
		public static string LookupString6797() { return Entries[6797] ?? igp(6797, 131384, 13); }
		public static string LookupString6798() { return Entries[6798] ?? igp(6798, 131397, 13); }
		public static string LookupString6799() { return Entries[6799] ?? igp(6799, 131410, 4); }
		/// <summary>
		/// A repeating shape begins here: three spans of 7, then one span of another size. 6800 to
		/// 6802 start at 131414, 131421 and 131428. 6803 then takes 12 from 131435 and ends at
		/// 131447.
		/// </summary>
		public static string LookupString6800() { return Entries[6800] ?? igp(6800, 131414, 7); }
		public static string LookupString6801() { return Entries[6801] ?? igp(6801, 131421, 7); }
		public static string LookupString6802() { return Entries[6802] ?? igp(6802, 131428, 7); }
		public static string LookupString6803() { return Entries[6803] ?? igp(6803, 131435, 12); }
		public static string LookupString6804() { return Entries[6804] ?? igp(6804, 131447, 7); }
		public static string LookupString6805() { return Entries[6805] ?? igp(6805, 131454, 7); }
		public static string LookupString6806() { return Entries[6806] ?? igp(6806, 131461, 7); }
		public static string LookupString6807() { return Entries[6807] ?? igp(6807, 131468, 10); }
		public static string LookupString6808() { return Entries[6808] ?? igp(6808, 131478, 7); }
		public static string LookupString6809() { return Entries[6809] ?? igp(6809, 131485, 7); }
		public static string LookupString6810() { return Entries[6810] ?? igp(6810, 131492, 7); }
		/// <summary>
		/// In this group the fourth span is 3 wide: 131499 + 3 = 131502, after which three more
		/// 7-wide spans follow.
		/// </summary>
		public static string LookupString6811() { return Entries[6811] ?? igp(6811, 131499, 3); }
		public static string LookupString6812() { return Entries[6812] ?? igp(6812, 131502, 7); }
		public static string LookupString6813() { return Entries[6813] ?? igp(6813, 131509, 7); }
		public static string LookupString6814() { return Entries[6814] ?? igp(6814, 131516, 7); }
		public static string LookupString6815() { return Entries[6815] ?? igp(6815, 131523, 5); }
		public static string LookupString6816() { return Entries[6816] ?? igp(6816, 131528, 7); }
		public static string LookupString6817() { return Entries[6817] ?? igp(6817, 131535, 7); }
		public static string LookupString6818() { return Entries[6818] ?? igp(6818, 131542, 7); }
		public static string LookupString6819() { return Entries[6819] ?? igp(6819, 131549, 9); }
		public static string LookupString6820() { return Entries[6820] ?? igp(6820, 131558, 7); }
		public static string LookupString6821() { return Entries[6821] ?? igp(6821, 131565, 7); }
		public static string LookupString6822() { return Entries[6822] ?? igp(6822, 131572, 7); }
		/// <summary>
		/// The fourth-position sizes through this stretch are 12, 10, 3, 5, 9, 6, 3, 11, 10 and 3,
		/// each still chained; here 131579 + 6 = 131585 starts 6824.
		/// </summary>
		public static string LookupString6823() { return Entries[6823] ?? igp(6823, 131579, 6); }
		public static string LookupString6824() { return Entries[6824] ?? igp(6824, 131585, 7); }
		public static string LookupString6825() { return Entries[6825] ?? igp(6825, 131592, 7); }
		public static string LookupString6826() { return Entries[6826] ?? igp(6826, 131599, 7); }
		public static string LookupString6827() { return Entries[6827] ?? igp(6827, 131606, 3); }
		public static string LookupString6828() { return Entries[6828] ?? igp(6828, 131609, 7); }
		public static string LookupString6829() { return Entries[6829] ?? igp(6829, 131616, 7); }
		public static string LookupString6830() { return Entries[6830] ?? igp(6830, 131623, 7); }
		public static string LookupString6831() { return Entries[6831] ?? igp(6831, 131630, 11); }
		public static string LookupString6832() { return Entries[6832] ?? igp(6832, 131641, 7); }
		public static string LookupString6833() { return Entries[6833] ?? igp(6833, 131648, 7); }
		public static string LookupString6834() { return Entries[6834] ?? igp(6834, 131655, 7); }
		public static string LookupString6835() { return Entries[6835] ?? igp(6835, 131662, 10); }
		public static string LookupString6836() { return Entries[6836] ?? igp(6836, 131672, 7); }
		public static string LookupString6837() { return Entries[6837] ?? igp(6837, 131679, 7); }
		public static string LookupString6838() { return Entries[6838] ?? igp(6838, 131686, 7); }
		public static string LookupString6839() { return Entries[6839] ?? igp(6839, 131693, 3); }
		public static string LookupString6840() { return Entries[6840] ?? igp(6840, 131696, 7); }
		public static string LookupString6841() { return Entries[6841] ?? igp(6841, 131703, 7); }
		public static string LookupString6842() { return Entries[6842] ?? igp(6842, 131710, 7); }
		/// <summary>
		/// The three-sevens pattern ends with 6843. 6844 repeats its 12, and 131717 + 12 + 12 =
		/// 131741 is the start for 6845.
		/// </summary>
		public static string LookupString6843() { return Entries[6843] ?? igp(6843, 131717, 12); }
		public static string LookupString6844() { return Entries[6844] ?? igp(6844, 131729, 12); }
		/// <summary>
		/// Short spans of mostly 3 to 6 follow: 131741 + 6 = 131747, 131747 + 5 = 131752, 131752 +
		/// 5 = 131757, and so on up to 6869.
		/// </summary>
		public static string LookupString6845() { return Entries[6845] ?? igp(6845, 131741, 6); }
		public static string LookupString6846() { return Entries[6846] ?? igp(6846, 131747, 5); }
		public static string LookupString6847() { return Entries[6847] ?? igp(6847, 131752, 5); }
		public static string LookupString6848() { return Entries[6848] ?? igp(6848, 131757, 3); }
		public static string LookupString6849() { return Entries[6849] ?? igp(6849, 131760, 5); }
		public static string LookupString6850() { return Entries[6850] ?? igp(6850, 131765, 3); }
		public static string LookupString6851() { return Entries[6851] ?? igp(6851, 131768, 7); }
		public static string LookupString6852() { return Entries[6852] ?? igp(6852, 131775, 3); }
		public static string LookupString6853() { return Entries[6853] ?? igp(6853, 131778, 3); }
		public static string LookupString6854() { return Entries[6854] ?? igp(6854, 131781, 5); }
		public static string LookupString6855() { return Entries[6855] ?? igp(6855, 131786, 3); }
		public static string LookupString6856() { return Entries[6856] ?? igp(6856, 131789, 4); }
		public static string LookupString6857() { return Entries[6857] ?? igp(6857, 131793, 9); }
		public static string LookupString6858() { return Entries[6858] ?? igp(6858, 131802, 12); }
		public static string LookupString6859() { return Entries[6859] ?? igp(6859, 131814, 11); }
		public static string LookupString6860() { return Entries[6860] ?? igp(6860, 131825, 5); }
		public static string LookupString6861() { return Entries[6861] ?? igp(6861, 131830, 6); }
		public static string LookupString6862() { return Entries[6862] ?? igp(6862, 131836, 11); }
		public static string LookupString6863() { return Entries[6863] ?? igp(6863, 131847, 3); }
		public static string LookupString6864() { return Entries[6864] ?? igp(6864, 131850, 4); }
		public static string LookupString6865() { return Entries[6865] ?? igp(6865, 131854, 3); }
		public static string LookupString6866() { return Entries[6866] ?? igp(6866, 131857, 3); }
		public static string LookupString6867() { return Entries[6867] ?? igp(6867, 131860, 9); }
		public static string LookupString6868() { return Entries[6868] ?? igp(6868, 131869, 5); }
		public static string LookupString6869() { return Entries[6869] ?? igp(6869, 131874, 6); }
		/// <summary>
		/// Sizes grow again from 6870. 131880 + 19 = 131899, then 6871 and 6872 both take 15,
		/// reaching 131929.
		/// </summary>
		public static string LookupString6870() { return Entries[6870] ?? igp(6870, 131880, 19); }
		public static string LookupString6871() { return Entries[6871] ?? igp(6871, 131899, 15); }
		public static string LookupString6872() { return Entries[6872] ?? igp(6872, 131914, 15); }
		public static string LookupString6873() { return Entries[6873] ?? igp(6873, 131929, 17); }
		public static string LookupString6874() { return Entries[6874] ?? igp(6874, 131946, 17); }
		public static string LookupString6875() { return Entries[6875] ?? igp(6875, 131963, 11); }
		public static string LookupString6876() { return Entries[6876] ?? igp(6876, 131974, 19); }
		public static string LookupString6877() { return Entries[6877] ?? igp(6877, 131993, 13); }
		public static string LookupString6878() { return Entries[6878] ?? igp(6878, 132006, 19); }
		public static string LookupString6879() { return Entries[6879] ?? igp(6879, 132025, 16); }
		public static string LookupString6880() { return Entries[6880] ?? igp(6880, 132041, 13); }
		public static string LookupString6881() { return Entries[6881] ?? igp(6881, 132054, 16); }
		public static string LookupString6882() { return Entries[6882] ?? igp(6882, 132070, 33); }
		public static string LookupString6883() { return Entries[6883] ?? igp(6883, 132103, 28); }
		public static string LookupString6884() { return Entries[6884] ?? igp(6884, 132131, 26); }
		public static string LookupString6885() { return Entries[6885] ?? igp(6885, 132157, 18); }
		public static string LookupString6886() { return Entries[6886] ?? igp(6886, 132175, 6); }
		public static string LookupString6887() { return Entries[6887] ?? igp(6887, 132181, 21); }
		public static string LookupString6888() { return Entries[6888] ?? igp(6888, 132202, 16); }
		/// <summary>
		/// 132218 + 32 = 132250 for 6890, then 132250 + 23 = 132273 for 6891.
		/// </summary>
		public static string LookupString6889() { return Entries[6889] ?? igp(6889, 132218, 32); }
		public static string LookupString6890() { return Entries[6890] ?? igp(6890, 132250, 23); }
		public static string LookupString6891() { return Entries[6891] ?? igp(6891, 132273, 30); }
		public static string LookupString6892() { return Entries[6892] ?? igp(6892, 132303, 20); }
		public static string LookupString6893() { return Entries[6893] ?? igp(6893, 132323, 19); }
		public static string LookupString6894() { return Entries[6894] ?? igp(6894, 132342, 30); }
		public static string LookupString6895() { return Entries[6895] ?? igp(6895, 132372, 16); }
		public static string LookupString6896() { return Entries[6896] ?? igp(6896, 132388, 8); }
		public static string LookupString6897() { return Entries[6897] ?? igp(6897, 132396, 24); }
		public static string LookupString6898() { return Entries[6898] ?? igp(6898, 132420, 15); }
		public static string LookupString6899() { return Entries[6899] ?? igp(6899, 132435, 15); }
		public static string LookupString6900() { return Entries[6900] ?? igp(6900, 132450, 18); }
		public static string LookupString6901() { return Entries[6901] ?? igp(6901, 132468, 14); }
		public static string LookupString6902() { return Entries[6902] ?? igp(6902, 132482, 18); }
		public static string LookupString6903() { return Entries[6903] ?? igp(6903, 132500, 15); }
		public static string LookupString6904() { return Entries[6904] ?? igp(6904, 132515, 27); }
		/// <summary>
		/// 6905 to 6907 share a size of 18. They start at 132542, 132560 and 132578, and end at
		/// 132596 for 6908.
		/// </summary>
		public static string LookupString6905() { return Entries[6905] ?? igp(6905, 132542, 18); }
		public static string LookupString6906() { return Entries[6906] ?? igp(6906, 132560, 18); }
		public static string LookupString6907() { return Entries[6907] ?? igp(6907, 132578, 18); }
		public static string LookupString6908() { return Entries[6908] ?? igp(6908, 132596, 23); }
		public static string LookupString6909() { return Entries[6909] ?? igp(6909, 132619, 19); }
		/// <summary>
		/// 132638 + 33 = 132671, then 6911 is 3 wide and ends at 132674.
		/// </summary>
		public static string LookupString6910() { return Entries[6910] ?? igp(6910, 132638, 33); }
		public static string LookupString6911() { return Entries[6911] ?? igp(6911, 132671, 3); }
		public static string LookupString6912() { return Entries[6912] ?? igp(6912, 132674, 20); }
		public static string LookupString6913() { return Entries[6913] ?? igp(6913, 132694, 17); }
		public static string LookupString6914() { return Entries[6914] ?? igp(6914, 132711, 29); }
		/// <summary>
		/// 6915 and 6916 both take 44: 132740 + 44 = 132784, and 132784 + 44 = 132828, the start of
		/// 6917.
		/// </summary>
		public static string LookupString6915() { return Entries[6915] ?? igp(6915, 132740, 44); }
		public static string LookupString6916() { return Entries[6916] ?? igp(6916, 132784, 44); }
		public static string LookupString6917() { return Entries[6917] ?? igp(6917, 132828, 13); }
		public static string LookupString6918() { return Entries[6918] ?? igp(6918, 132841, 15); }
		public static string LookupString6919() { return Entries[6919] ?? igp(6919, 132856, 33); }
		public static string LookupString6920() { return Entries[6920] ?? igp(6920, 132889, 16); }
		public static string LookupString6921() { return Entries[6921] ?? igp(6921, 132905, 18); }
		public static string LookupString6922() { return Entries[6922] ?? igp(6922, 132923, 16); }
		public static string LookupString6923() { return Entries[6923] ?? igp(6923, 132939, 34); }
		public static string LookupString6924() { return Entries[6924] ?? igp(6924, 132973, 15); }
		public static string LookupString6925() { return Entries[6925] ?? igp(6925, 132988, 17); }
		public static string LookupString6926() { return Entries[6926] ?? igp(6926, 133005, 17); }
		public static string LookupString6927() { return Entries[6927] ?? igp(6927, 133022, 15); }
		public static string LookupString6928() { return Entries[6928] ?? igp(6928, 133037, 15); }
		public static string LookupString6929() { return Entries[6929] ?? igp(6929, 133052, 14); }
		/// <summary>
		/// 133066 + 35 = 133101 for 6931. 6936 also takes 35: 133176 + 35 = 133211.
		/// </summary>
		public static string LookupString6930() { return Entries[6930] ?? igp(6930, 133066, 35); }
		public static string LookupString6931() { return Entries[6931] ?? igp(6931, 133101, 12); }
		public static string LookupString6932() { return Entries[6932] ?? igp(6932, 133113, 15); }
		public static string LookupString6933() { return Entries[6933] ?? igp(6933, 133128, 16); }
		public static string LookupString6934() { return Entries[6934] ?? igp(6934, 133144, 18); }
		public static string LookupString6935() { return Entries[6935] ?? igp(6935, 133162, 14); }
		public static string LookupString6936() { return Entries[6936] ?? igp(6936, 133176, 35); }
		public static string LookupString6937() { return Entries[6937] ?? igp(6937, 133211, 12); }
		public static string LookupString6938() { return Entries[6938] ?? igp(6938, 133223, 15); }
		public static string LookupString6939() { return Entries[6939] ?? igp(6939, 133238, 16); }
		public static string LookupString6940() { return Entries[6940] ?? igp(6940, 133254, 14); }
		public static string LookupString6941() { return Entries[6941] ?? igp(6941, 133268, 39); }
		public static string LookupString6942() { return Entries[6942] ?? igp(6942, 133307, 21); }
		public static string LookupString6943() { return Entries[6943] ?? igp(6943, 133328, 15); }
		public static string LookupString6944() { return Entries[6944] ?? igp(6944, 133343, 16); }
		public static string LookupString6945() { return Entries[6945] ?? igp(6945, 133359, 14); }
		public static string LookupString6946() { return Entries[6946] ?? igp(6946, 133373, 30); }
		/// <summary>
		/// 133403 + 32 = 133435, followed by a 6-wide span ending at 133441.
		/// </summary>
		public static string LookupString6947() { return Entries[6947] ?? igp(6947, 133403, 32); }
		public static string LookupString6948() { return Entries[6948] ?? igp(6948, 133435, 6); }
		public static string LookupString6949() { return Entries[6949] ?? igp(6949, 133441, 16); }
		public static string LookupString6950() { return Entries[6950] ?? igp(6950, 133457, 13); }
		public static string LookupString6951() { return Entries[6951] ?? igp(6951, 133470, 15); }
		public static string LookupString6952() { return Entries[6952] ?? igp(6952, 133485, 9); }
		public static string LookupString6953() { return Entries[6953] ?? igp(6953, 133494, 7); }
		public static string LookupString6954() { return Entries[6954] ?? igp(6954, 133501, 3); }
		public static string LookupString6955() { return Entries[6955] ?? igp(6955, 133504, 4); }
		public static string LookupString6956() { return Entries[6956] ?? igp(6956, 133508, 13); }
		public static string LookupString6957() { return Entries[6957] ?? igp(6957, 133521, 7); }
		public static string LookupString6958() { return Entries[6958] ?? igp(6958, 133528, 3); }
		public static string LookupString6959() { return Entries[6959] ?? igp(6959, 133531, 31); }
		public static string LookupString6960() { return Entries[6960] ?? igp(6960, 133562, 26); }
		/// <summary>
		/// The widest span in the run: 133588 + 167 = 133755, the start for 6962. Nothing in these
		/// methods limits the third argument; the chain rule is the only relation the numbers keep.
		/// </summary>
		public static string LookupString6961() { return Entries[6961] ?? igp(6961, 133588, 167); }
		public static string LookupString6962() { return Entries[6962] ?? igp(6962, 133755, 41); }
		public static string LookupString6963() { return Entries[6963] ?? igp(6963, 133796, 36); }
		public static string LookupString6964() { return Entries[6964] ?? igp(6964, 133832, 29); }
		public static string LookupString6965() { return Entries[6965] ?? igp(6965, 133861, 34); }
		public static string LookupString6966() { return Entries[6966] ?? igp(6966, 133895, 20); }
		public static string LookupString6967() { return Entries[6967] ?? igp(6967, 133915, 40); }
		public static string LookupString6968() { return Entries[6968] ?? igp(6968, 133955, 10); }
		public static string LookupString6969() { return Entries[6969] ?? igp(6969, 133965, 19); }
		public static string LookupString6970() { return Entries[6970] ?? igp(6970, 133984, 13); }
		public static string LookupString6971() { return Entries[6971] ?? igp(6971, 133997, 13); }
		public static string LookupString6972() { return Entries[6972] ?? igp(6972, 134010, 7); }
		public static string LookupString6973() { return Entries[6973] ?? igp(6973, 134017, 4); }
		public static string LookupString6974() { return Entries[6974] ?? igp(6974, 134021, 9); }
		public static string LookupString6975() { return Entries[6975] ?? igp(6975, 134030, 22); }
		public static string LookupString6976() { return Entries[6976] ?? igp(6976, 134052, 13); }
		public static string LookupString6977() { return Entries[6977] ?? igp(6977, 134065, 14); }
		public static string LookupString6978() { return Entries[6978] ?? igp(6978, 134079, 13); }
		/// <summary>
		/// 6979, 6980 and 6982 take 27, and 6981 takes 24. They start at 134092, 134119, 134146 and
		/// 134170, ending at 134197 for 6983.
		/// </summary>
		public static string LookupString6979() { return Entries[6979] ?? igp(6979, 134092, 27); }
		public static string LookupString6980() { return Entries[6980] ?? igp(6980, 134119, 27); }
		public static string LookupString6981() { return Entries[6981] ?? igp(6981, 134146, 24); }
		public static string LookupString6982() { return Entries[6982] ?? igp(6982, 134170, 27); }
		public static string LookupString6983() { return Entries[6983] ?? igp(6983, 134197, 56); }
		/// <summary>
		/// 134253 + 83 = 134336, then 134336 + 14 = 134350 for 6986.
		/// </summary>
		public static string LookupString6984() { return Entries[6984] ?? igp(6984, 134253, 83); }
		public static string LookupString6985() { return Entries[6985] ?? igp(6985, 134336, 14); }
		public static string LookupString6986() { return Entries[6986] ?? igp(6986, 134350, 24); }
		public static string LookupString6987() { return Entries[6987] ?? igp(6987, 134374, 67); }
		/// <summary>
		/// A 1-wide span still moves the chain by one: 134441 + 1 = 134442, the start of 6989. 6999
		/// and 7007 also take 1.
		/// </summary>
		public static string LookupString6988() { return Entries[6988] ?? igp(6988, 134441, 1); }
		public static string LookupString6989() { return Entries[6989] ?? igp(6989, 134442, 15); }
		/// <summary>
		/// 134457 + 55 = 134512, then 22 more reach 134534 for 6992.
		/// </summary>
		public static string LookupString6990() { return Entries[6990] ?? igp(6990, 134457, 55); }
		public static string LookupString6991() { return Entries[6991] ?? igp(6991, 134512, 22); }
		public static string LookupString6992() { return Entries[6992] ?? igp(6992, 134534, 6); }
		public static string LookupString6993() { return Entries[6993] ?? igp(6993, 134540, 51); }
		public static string LookupString6994() { return Entries[6994] ?? igp(6994, 134591, 8); }
		public static string LookupString6995() { return Entries[6995] ?? igp(6995, 134599, 28); }
		public static string LookupString6996() { return Entries[6996] ?? igp(6996, 134627, 29); }
		public static string LookupString6997() { return Entries[6997] ?? igp(6997, 134656, 28); }
		public static string LookupString6998() { return Entries[6998] ?? igp(6998, 134684, 48); }
		/// <summary>
		/// Another 1-wide span: 134732 + 1 = 134733 for 7000.
		/// </summary>
		public static string LookupString6999() { return Entries[6999] ?? igp(6999, 134732, 1); }
		public static string LookupString7000() { return Entries[7000] ?? igp(7000, 134733, 19); }
		public static string LookupString7001() { return Entries[7001] ?? igp(7001, 134752, 3); }
		public static string LookupString7002() { return Entries[7002] ?? igp(7002, 134755, 4); }
		/// <summary>
		/// A 2-wide span: 134759 + 2 = 134761, where the 3-wide span of 7004 begins.
		/// </summary>
		public static string LookupString7003() { return Entries[7003] ?? igp(7003, 134759, 2); }
		public static string LookupString7004() { return Entries[7004] ?? igp(7004, 134761, 3); }
		public static string LookupString7005() { return Entries[7005] ?? igp(7005, 134764, 14); }
		public static string LookupString7006() { return Entries[7006] ?? igp(7006, 134778, 31); }
		/// <summary>
		/// 1-wide again: 134809 + 1 = 134810, the start of 7008.
		/// </summary>
		public static string LookupString7007() { return Entries[7007] ?? igp(7007, 134809, 1); }
		public static string LookupString7008() { return Entries[7008] ?? igp(7008, 134810, 7); }
		public static string LookupString7009() { return Entries[7009] ?? igp(7009, 134817, 16); }
		/// <summary>
		/// 7009 and 7010 both take 16, starting at 134817 and 134833. 7011 then spans 59, from
		/// 134849 to 134908.
		/// </summary>
		public static string LookupString7010() { return Entries[7010] ?? igp(7010, 134833, 16); }
		public static string LookupString7011() { return Entries[7011] ?? igp(7011, 134849, 59); }
		public static string LookupString7012() { return Entries[7012] ?? igp(7012, 134908, 30); }
		public static string LookupString7013() { return Entries[7013] ?? igp(7013, 134938, 28); }
		public static string LookupString7014() { return Entries[7014] ?? igp(7014, 134966, 18); }
		public static string LookupString7015() { return Entries[7015] ?? igp(7015, 134984, 28); }
		public static string LookupString7016() { return Entries[7016] ?? igp(7016, 135012, 13); }
		public static string LookupString7017() { return Entries[7017] ?? igp(7017, 135025, 19); }
		public static string LookupString7018() { return Entries[7018] ?? igp(7018, 135044, 17); }
		public static string LookupString7019() { return Entries[7019] ?? igp(7019, 135061, 17); }
		public static string LookupString7020() { return Entries[7020] ?? igp(7020, 135078, 9); }
		public static string LookupString7021() { return Entries[7021] ?? igp(7021, 135087, 6); }
		public static string LookupString7022() { return Entries[7022] ?? igp(7022, 135093, 18); }
		public static string LookupString7023() { return Entries[7023] ?? igp(7023, 135111, 25); }
		public static string LookupString7024() { return Entries[7024] ?? igp(7024, 135136, 10); }
		/// <summary>
		/// 135146 + 75 = 135221 for 7026, then 135221 + 11 = 135232 for 7027.
		/// </summary>
		public static string LookupString7025() { return Entries[7025] ?? igp(7025, 135146, 75); }
		public static string LookupString7026() { return Entries[7026] ?? igp(7026, 135221, 11); }
		public static string LookupString7027() { return Entries[7027] ?? igp(7027, 135232, 38); }
		public static string LookupString7028() { return Entries[7028] ?? igp(7028, 135270, 3); }
		public static string LookupString7029() { return Entries[7029] ?? igp(7029, 135273, 16); }
		public static string LookupString7030() { return Entries[7030] ?? igp(7030, 135289, 23); }
		public static string LookupString7031() { return Entries[7031] ?? igp(7031, 135312, 5); }
		public static string LookupString7032() { return Entries[7032] ?? igp(7032, 135317, 16); }
		public static string LookupString7033() { return Entries[7033] ?? igp(7033, 135333, 20); }
		/// <summary>
		/// The second-widest span in the run: 135353 + 137 = 135490, where 7035 begins.
		/// </summary>
		public static string LookupString7034() { return Entries[7034] ?? igp(7034, 135353, 137); }
		/// <summary>
		/// The last method's span ends at 135490 + 34 = 135524. All 321 methods together cover
		/// 135524 − 129471 = 6053, which is the sum of every third argument from 6715 to 7035.
		/// Reaching this method needs Entries to have at least 7036 elements.
		/// </summary>
		public static string LookupString7035() { return Entries[7035] ?? igp(7035, 135490, 34); }
	}
}
