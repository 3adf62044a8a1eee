/*
 * Serves entries 375 through 748 of a string table through one static accessor per entry, each
 * named after its index. Every accessor reads StringCache at that index and, only when the slot is
 * null, returns what Lookup gives for the same index plus a fixed start position and length. The
 * accessors never assign StringCache and keep no state of their own, so they can be called in any
 * order and any number of times. Their start and length pairs tile one unbroken range from 9068 to
 * 35418, 26350 positions in all, with no gap or overlap, so each start depends on every length
 * before it.
 */
namespace App.Text;

internal partial class StringTable
{
	/// <summary>
	/// Each accessor returns the cached entry at its own index and calls Lookup with that same index,
	/// a start position and a length only when the slot holds null. The index passed to Lookup must
	/// match the cache slot read on the same line, or the value would be looked up under one number
	/// and requested under another. Positions are laid out back to back: each entry starts where
	/// the previous one ends, so start(n + 1) = start(n) + length(n). Here 9068 + 50 = 9118, which
	/// is where entry 376 begins.
	/// </summary>
	public static string GetString375()
	{
		// The ?? operator only falls through on null, so any non-null cached value, including an
		// empty string, is returned without calling Lookup again.
		return StringCache[375] ?? Lookup(375, 9068, 50);
	}

	public static string GetString376()
	{
		// Entries 375 through 386 all have length 50, so starts in this run climb by exactly 50
		// from 9068: 9118 here, 9168 next, and 9618 for entry 386, the twelfth and last of the
		// run.
		return StringCache[376] ?? Lookup(376, 9118, 50);
	}

	public static string GetString377()
	{
		return StringCache[377] ?? Lookup(377, 9168, 50);
	}

	public static string GetString378()
	{
		return StringCache[378] ?? Lookup(378, 9218, 50);
	}

	public static string GetString379()
	{
		return StringCache[379] ?? Lookup(379, 9268, 50);
	}

	public static string GetString380()
	{
		return StringCache[380] ?? Lookup(380, 9318, 50);
	}

	public static string GetString381()
	{
		return StringCache[381] ?? Lookup(381, 9368, 50);
	}

	public static string GetString382()
	{
		return StringCache[382] ?? Lookup(382, 9418, 50);
	}

	public static string GetString383()
	{
		// Inside an equal-length run a start can be checked by multiplying: 383 is 8 steps after
		// 375, so 9068 + 8 × 50 = 9468, the start passed here.
		return StringCache[383] ?? Lookup(383, 9468, 50);
	}

	public static string GetString384()
	{
		return StringCache[384] ?? Lookup(384, 9518, 50);
	}

	public static string GetString385()
	{
		return StringCache[385] ?? Lookup(385, 9568, 50);
	}

	public static string GetString386()
	{
		return StringCache[386] ?? Lookup(386, 9618, 50);
	}

	public static string GetString387()
	{
		// Length changes from 50 to 63 here. The start is where the 50-length run ends: twelve
		// entries times 50 is 600, and 9068 + 600 = 9668. Entries 387 through 393 then step by 63.
		return StringCache[387] ?? Lookup(387, 9668, 63);
	}

	public static string GetString388()
	{
		return StringCache[388] ?? Lookup(388, 9731, 63);
	}

	public static string GetString389()
	{
		return StringCache[389] ?? Lookup(389, 9794, 63);
	}

	public static string GetString390()
	{
		return StringCache[390] ?? Lookup(390, 9857, 63);
	}

	public static string GetString391()
	{
		return StringCache[391] ?? Lookup(391, 9920, 63);
	}

	public static string GetString392()
	{
		return StringCache[392] ?? Lookup(392, 9983, 63);
	}

	public static string GetString393()
	{
		return StringCache[393] ?? Lookup(393, 10046, 63);
	}

	public static string GetString394()
	{
		// First entry of length 67. The seven 63-length entries from 387 take 441 positions, so
		// 9668 + 441 = 10109; any other start would either skip positions or overlap the tail of
		// entry 393.
		return StringCache[394] ?? Lookup(394, 10109, 67);
	}

	public static string GetString395()
	{
		return StringCache[395] ?? Lookup(395, 10176, 67);
	}

	public static string GetString396()
	{
		return StringCache[396] ?? Lookup(396, 10243, 67);
	}

	public static string GetString397()
	{
		return StringCache[397] ?? Lookup(397, 10310, 67);
	}

	public static string GetString398()
	{
		return StringCache[398] ?? Lookup(398, 10377, 67);
	}

	public static string GetString399()
	{
		// Length drops to 55 for twelve entries, 399 through 410. Five entries of 67 end the
		// previous run: 10109 + 335 = 10444.
		return StringCache[399] ?? Lookup(399, 10444, 55);
	}

	public static string GetString400()
	{
		return StringCache[400] ?? Lookup(400, 10499, 55);
	}

	public static string GetString401()
	{
		return StringCache[401] ?? Lookup(401, 10554, 55);
	}

	public static string GetString402()
	{
		return StringCache[402] ?? Lookup(402, 10609, 55);
	}

	public static string GetString403()
	{
		return StringCache[403] ?? Lookup(403, 10664, 55);
	}

	public static string GetString404()
	{
		return StringCache[404] ?? Lookup(404, 10719, 55);
	}

	public static string GetString405()
	{
		// Six steps into the 55-length run, so 10444 + 6 × 55 = 10774 matches the start given
		// here.
		return StringCache[405] ?? Lookup(405, 10774, 55);
	}

	public static string GetString406()
	{
		return StringCache[406] ?? Lookup(406, 10829, 55);
	}

	public static string GetString407()
	{
		return StringCache[407] ?? Lookup(407, 10884, 55);
	}

	public static string GetString408()
	{
		return StringCache[408] ?? Lookup(408, 10939, 55);
	}

	public static string GetString409()
	{
		return StringCache[409] ?? Lookup(409, 10994, 55);
	}

	public static string GetString410()
	{
		return StringCache[410] ?? Lookup(410, 11049, 55);
	}

	public static string GetString411()
	{
		// Start of the 61-length run, 411 through 419. Twelve entries of 55 give 660 positions:
		// 10444 + 660 = 11104.
		return StringCache[411] ?? Lookup(411, 11104, 61);
	}

	public static string GetString412()
	{
		return StringCache[412] ?? Lookup(412, 11165, 61);
	}

	public static string GetString413()
	{
		return StringCache[413] ?? Lookup(413, 11226, 61);
	}

	public static string GetString414()
	{
		return StringCache[414] ?? Lookup(414, 11287, 61);
	}

	public static string GetString415()
	{
		return StringCache[415] ?? Lookup(415, 11348, 61);
	}

	public static string GetString416()
	{
		return StringCache[416] ?? Lookup(416, 11409, 61);
	}

	public static string GetString417()
	{
		return StringCache[417] ?? Lookup(417, 11470, 61);
	}

	public static string GetString418()
	{
		return StringCache[418] ?? Lookup(418, 11531, 61);
	}

	public static string GetString419()
	{
		return StringCache[419] ?? Lookup(419, 11592, 61);
	}

	public static string GetString420()
	{
		// Nine entries of 61 end at 11104 + 549 = 11653, where this 56-length run of eleven
		// entries, 420 through 430, begins.
		return StringCache[420] ?? Lookup(420, 11653, 56);
	}

	public static string GetString421()
	{
		return StringCache[421] ?? Lookup(421, 11709, 56);
	}

	public static string GetString422()
	{
		return StringCache[422] ?? Lookup(422, 11765, 56);
	}

	public static string GetString423()
	{
		return StringCache[423] ?? Lookup(423, 11821, 56);
	}

	public static string GetString424()
	{
		return StringCache[424] ?? Lookup(424, 11877, 56);
	}

	public static string GetString425()
	{
		return StringCache[425] ?? Lookup(425, 11933, 56);
	}

	public static string GetString426()
	{
		return StringCache[426] ?? Lookup(426, 11989, 56);
	}

	public static string GetString427()
	{
		return StringCache[427] ?? Lookup(427, 12045, 56);
	}

	public static string GetString428()
	{
		return StringCache[428] ?? Lookup(428, 12101, 56);
	}

	public static string GetString429()
	{
		return StringCache[429] ?? Lookup(429, 12157, 56);
	}

	public static string GetString430()
	{
		return StringCache[430] ?? Lookup(430, 12213, 56);
	}

	public static string GetString431()
	{
		// Eleven entries of 56 span 616 positions, so the 62-length run starts at 11653 + 616 =
		// 12269 and covers 431 through 439.
		return StringCache[431] ?? Lookup(431, 12269, 62);
	}

	public static string GetString432()
	{
		return StringCache[432] ?? Lookup(432, 12331, 62);
	}

	public static string GetString433()
	{
		return StringCache[433] ?? Lookup(433, 12393, 62);
	}

	public static string GetString434()
	{
		return StringCache[434] ?? Lookup(434, 12455, 62);
	}

	public static string GetString435()
	{
		return StringCache[435] ?? Lookup(435, 12517, 62);
	}

	public static string GetString436()
	{
		return StringCache[436] ?? Lookup(436, 12579, 62);
	}

	public static string GetString437()
	{
		return StringCache[437] ?? Lookup(437, 12641, 62);
	}

	public static string GetString438()
	{
		return StringCache[438] ?? Lookup(438, 12703, 62);
	}

	public static string GetString439()
	{
		return StringCache[439] ?? Lookup(439, 12765, 62);
	}

	public static string GetString440()
	{
		// After nine entries of 62, 558 positions, the 60-length run begins at 12827 and covers
		// nine entries, 440 through 448.
		return StringCache[440] ?? Lookup(440, 12827, 60);
	}

	public static string GetString441()
	{
		return StringCache[441] ?? Lookup(441, 12887, 60);
	}

	public static string GetString442()
	{
		return StringCache[442] ?? Lookup(442, 12947, 60);
	}

	public static string GetString443()
	{
		return StringCache[443] ?? Lookup(443, 13007, 60);
	}

	public static string GetString444()
	{
		return StringCache[444] ?? Lookup(444, 13067, 60);
	}

	public static string GetString445()
	{
		return StringCache[445] ?? Lookup(445, 13127, 60);
	}

	public static string GetString446()
	{
		return StringCache[446] ?? Lookup(446, 13187, 60);
	}

	public static string GetString447()
	{
		return StringCache[447] ?? Lookup(447, 13247, 60);
	}

	public static string GetString448()
	{
		return StringCache[448] ?? Lookup(448, 13307, 60);
	}

	public static string GetString449()
	{
		// Seventeen entries of 57 begin here, 449 through 465. The start is 12827 + 9 × 60 =
		// 13367.
		return StringCache[449] ?? Lookup(449, 13367, 57);
	}

	public static string GetString450()
	{
		return StringCache[450] ?? Lookup(450, 13424, 57);
	}

	public static string GetString451()
	{
		return StringCache[451] ?? Lookup(451, 13481, 57);
	}

	public static string GetString452()
	{
		return StringCache[452] ?? Lookup(452, 13538, 57);
	}

	public static string GetString453()
	{
		return StringCache[453] ?? Lookup(453, 13595, 57);
	}

	public static string GetString454()
	{
		return StringCache[454] ?? Lookup(454, 13652, 57);
	}

	public static string GetString455()
	{
		return StringCache[455] ?? Lookup(455, 13709, 57);
	}

	public static string GetString456()
	{
		return StringCache[456] ?? Lookup(456, 13766, 57);
	}

	public static string GetString457()
	{
		// Eight steps into the 57-length run: 13367 + 8 × 57 = 13367 + 456 = 13823, the start
		// given here.
		return StringCache[457] ?? Lookup(457, 13823, 57);
	}

	public static string GetString458()
	{
		return StringCache[458] ?? Lookup(458, 13880, 57);
	}

	public static string GetString459()
	{
		return StringCache[459] ?? Lookup(459, 13937, 57);
	}

	public static string GetString460()
	{
		return StringCache[460] ?? Lookup(460, 13994, 57);
	}

	public static string GetString461()
	{
		return StringCache[461] ?? Lookup(461, 14051, 57);
	}

	public static string GetString462()
	{
		return StringCache[462] ?? Lookup(462, 14108, 57);
	}

	public static string GetString463()
	{
		return StringCache[463] ?? Lookup(463, 14165, 57);
	}

	public static string GetString464()
	{
		return StringCache[464] ?? Lookup(464, 14222, 57);
	}

	public static string GetString465()
	{
		return StringCache[465] ?? Lookup(465, 14279, 57);
	}

	public static string GetString466()
	{
		// The seventeen 57-length entries take 969 positions, so 13367 + 969 = 14336 opens the
		// 59-length run of eleven entries, 466 through 476.
		return StringCache[466] ?? Lookup(466, 14336, 59);
	}

	public static string GetString467()
	{
		return StringCache[467] ?? Lookup(467, 14395, 59);
	}

	public static string GetString468()
	{
		return StringCache[468] ?? Lookup(468, 14454, 59);
	}

	public static string GetString469()
	{
		return StringCache[469] ?? Lookup(469, 14513, 59);
	}

	public static string GetString470()
	{
		return StringCache[470] ?? Lookup(470, 14572, 59);
	}

	public static string GetString471()
	{
		return StringCache[471] ?? Lookup(471, 14631, 59);
	}

	public static string GetString472()
	{
		return StringCache[472] ?? Lookup(472, 14690, 59);
	}

	public static string GetString473()
	{
		return StringCache[473] ?? Lookup(473, 14749, 59);
	}

	public static string GetString474()
	{
		return StringCache[474] ?? Lookup(474, 14808, 59);
	}

	public static string GetString475()
	{
		return StringCache[475] ?? Lookup(475, 14867, 59);
	}

	public static string GetString476()
	{
		return StringCache[476] ?? Lookup(476, 14926, 59);
	}

	public static string GetString477()
	{
		// Eleven entries of 59 end at 14336 + 649 = 14985. From here sixteen entries, 477 through
		// 492, share length 51.
		return StringCache[477] ?? Lookup(477, 14985, 51);
	}

	public static string GetString478()
	{
		return StringCache[478] ?? Lookup(478, 15036, 51);
	}

	public static string GetString479()
	{
		return StringCache[479] ?? Lookup(479, 15087, 51);
	}

	public static string GetString480()
	{
		return StringCache[480] ?? Lookup(480, 15138, 51);
	}

	public static string GetString481()
	{
		return StringCache[481] ?? Lookup(481, 15189, 51);
	}

	public static string GetString482()
	{
		return StringCache[482] ?? Lookup(482, 15240, 51);
	}

	public static string GetString483()
	{
		return StringCache[483] ?? Lookup(483, 15291, 51);
	}

	public static string GetString484()
	{
		return StringCache[484] ?? Lookup(484, 15342, 51);
	}

	public static string GetString485()
	{
		return StringCache[485] ?? Lookup(485, 15393, 51);
	}

	public static string GetString486()
	{
		return StringCache[486] ?? Lookup(486, 15444, 51);
	}

	public static string GetString487()
	{
		return StringCache[487] ?? Lookup(487, 15495, 51);
	}

	public static string GetString488()
	{
		return StringCache[488] ?? Lookup(488, 15546, 51);
	}

	public static string GetString489()
	{
		return StringCache[489] ?? Lookup(489, 15597, 51);
	}

	public static string GetString490()
	{
		return StringCache[490] ?? Lookup(490, 15648, 51);
	}

	public static string GetString491()
	{
		return StringCache[491] ?? Lookup(491, 15699, 51);
	}

	public static string GetString492()
	{
		return StringCache[492] ?? Lookup(492, 15750, 51);
	}

	public static string GetString493()
	{
		// Sixteen entries of 51 cover 816 positions: 14985 + 816 = 15801, the start of eight
		// entries of length 58, 493 through 500.
		return StringCache[493] ?? Lookup(493, 15801, 58);
	}

	public static string GetString494()
	{
		return StringCache[494] ?? Lookup(494, 15859, 58);
	}

	public static string GetString495()
	{
		return StringCache[495] ?? Lookup(495, 15917, 58);
	}

	public static string GetString496()
	{
		return StringCache[496] ?? Lookup(496, 15975, 58);
	}

	public static string GetString497()
	{
		return StringCache[497] ?? Lookup(497, 16033, 58);
	}

	public static string GetString498()
	{
		return StringCache[498] ?? Lookup(498, 16091, 58);
	}

	public static string GetString499()
	{
		return StringCache[499] ?? Lookup(499, 16149, 58);
	}

	public static string GetString500()
	{
		return StringCache[500] ?? Lookup(500, 16207, 58);
	}

	public static string GetString501()
	{
		// Eight entries of 58 take 464 positions, putting this 53-length run, 501 through 507, at
		// 15801 + 464 = 16265.
		return StringCache[501] ?? Lookup(501, 16265, 53);
	}

	public static string GetString502()
	{
		return StringCache[502] ?? Lookup(502, 16318, 53);
	}

	public static string GetString503()
	{
		return StringCache[503] ?? Lookup(503, 16371, 53);
	}

	public static string GetString504()
	{
		return StringCache[504] ?? Lookup(504, 16424, 53);
	}

	public static string GetString505()
	{
		return StringCache[505] ?? Lookup(505, 16477, 53);
	}

	public static string GetString506()
	{
		return StringCache[506] ?? Lookup(506, 16530, 53);
	}

	public static string GetString507()
	{
		return StringCache[507] ?? Lookup(507, 16583, 53);
	}

	public static string GetString508()
	{
		// Seven entries of 53 end at 16265 + 371 = 16636, where ten entries of 48 begin, 508
		// through 517.
		return StringCache[508] ?? Lookup(508, 16636, 48);
	}

	public static string GetString509()
	{
		return StringCache[509] ?? Lookup(509, 16684, 48);
	}

	public static string GetString510()
	{
		return StringCache[510] ?? Lookup(510, 16732, 48);
	}

	public static string GetString511()
	{
		return StringCache[511] ?? Lookup(511, 16780, 48);
	}

	public static string GetString512()
	{
		return StringCache[512] ?? Lookup(512, 16828, 48);
	}

	public static string GetString513()
	{
		return StringCache[513] ?? Lookup(513, 16876, 48);
	}

	public static string GetString514()
	{
		return StringCache[514] ?? Lookup(514, 16924, 48);
	}

	public static string GetString515()
	{
		return StringCache[515] ?? Lookup(515, 16972, 48);
	}

	public static string GetString516()
	{
		return StringCache[516] ?? Lookup(516, 17020, 48);
	}

	public static string GetString517()
	{
		return StringCache[517] ?? Lookup(517, 17068, 48);
	}

	public static string GetString518()
	{
		// Ten entries of 48 occupy 480 positions, so 16636 + 480 = 17116. The 52-length run that
		// starts here has twenty entries, 518 through 537, the longest run of equal lengths in
		// this table.
		return StringCache[518] ?? Lookup(518, 17116, 52);
	}

	public static string GetString519()
	{
		return StringCache[519] ?? Lookup(519, 17168, 52);
	}

	public static string GetString520()
	{
		return StringCache[520] ?? Lookup(520, 17220, 52);
	}

	public static string GetString521()
	{
		return StringCache[521] ?? Lookup(521, 17272, 52);
	}

	public static string GetString522()
	{
		return StringCache[522] ?? Lookup(522, 17324, 52);
	}

	public static string GetString523()
	{
		return StringCache[523] ?? Lookup(523, 17376, 52);
	}

	public static string GetString524()
	{
		return StringCache[524] ?? Lookup(524, 17428, 52);
	}

	public static string GetString525()
	{
		return StringCache[525] ?? Lookup(525, 17480, 52);
	}

	public static string GetString526()
	{
		return StringCache[526] ?? Lookup(526, 17532, 52);
	}

	public static string GetString527()
	{
		return StringCache[527] ?? Lookup(527, 17584, 52);
	}

	public static string GetString528()
	{
		return StringCache[528] ?? Lookup(528, 17636, 52);
	}

	public static string GetString529()
	{
		return StringCache[529] ?? Lookup(529, 17688, 52);
	}

	public static string GetString530()
	{
		// Twelve steps into the 52-length run: 17116 + 12 × 52 = 17116 + 624 = 17740.
		return StringCache[530] ?? Lookup(530, 17740, 52);
	}

	public static string GetString531()
	{
		return StringCache[531] ?? Lookup(531, 17792, 52);
	}

	public static string GetString532()
	{
		return StringCache[532] ?? Lookup(532, 17844, 52);
	}

	public static string GetString533()
	{
		return StringCache[533] ?? Lookup(533, 17896, 52);
	}

	public static string GetString534()
	{
		return StringCache[534] ?? Lookup(534, 17948, 52);
	}

	public static string GetString535()
	{
		return StringCache[535] ?? Lookup(535, 18000, 52);
	}

	public static string GetString536()
	{
		return StringCache[536] ?? Lookup(536, 18052, 52);
	}

	public static string GetString537()
	{
		return StringCache[537] ?? Lookup(537, 18104, 52);
	}

	public static string GetString538()
	{
		// Twenty entries of 52 take 1040 positions: 17116 + 1040 = 18156. From here runs are
		// short, two or three entries, with a single 72-length entry at 543.
		return StringCache[538] ?? Lookup(538, 18156, 70);
	}

	public static string GetString539()
	{
		return StringCache[539] ?? Lookup(539, 18226, 70);
	}

	public static string GetString540()
	{
		// Two entries of 70 end at 18156 + 140 = 18296, where three entries of 64 begin.
		return StringCache[540] ?? Lookup(540, 18296, 64);
	}

	public static string GetString541()
	{
		return StringCache[541] ?? Lookup(541, 18360, 64);
	}

	public static string GetString542()
	{
		return StringCache[542] ?? Lookup(542, 18424, 64);
	}

	public static string GetString543()
	{
		// Entry 543 stands alone at length 72. It begins after the three 64s, 18296 + 192 = 18488,
		// and ends at 18560, where the 66-length entries start.
		return StringCache[543] ?? Lookup(543, 18488, 72);
	}

	public static string GetString544()
	{
		return StringCache[544] ?? Lookup(544, 18560, 66);
	}

	public static string GetString545()
	{
		return StringCache[545] ?? Lookup(545, 18626, 66);
	}

	public static string GetString546()
	{
		return StringCache[546] ?? Lookup(546, 18692, 66);
	}

	public static string GetString547()
	{
		// Three entries of 66 end at 18560 + 198 = 18758; nine entries of 54 follow, 547 through
		// 555.
		return StringCache[547] ?? Lookup(547, 18758, 54);
	}

	public static string GetString548()
	{
		return StringCache[548] ?? Lookup(548, 18812, 54);
	}

	public static string GetString549()
	{
		return StringCache[549] ?? Lookup(549, 18866, 54);
	}

	public static string GetString550()
	{
		return StringCache[550] ?? Lookup(550, 18920, 54);
	}

	public static string GetString551()
	{
		return StringCache[551] ?? Lookup(551, 18974, 54);
	}

	public static string GetString552()
	{
		return StringCache[552] ?? Lookup(552, 19028, 54);
	}

	public static string GetString553()
	{
		return StringCache[553] ?? Lookup(553, 19082, 54);
	}

	public static string GetString554()
	{
		return StringCache[554] ?? Lookup(554, 19136, 54);
	}

	public static string GetString555()
	{
		return StringCache[555] ?? Lookup(555, 19190, 54);
	}

	public static string GetString556()
	{
		// Nine entries of 54 take 486 positions: 18758 + 486 = 19244, the start of three 69-length
		// entries.
		return StringCache[556] ?? Lookup(556, 19244, 69);
	}

	public static string GetString557()
	{
		return StringCache[557] ?? Lookup(557, 19313, 69);
	}

	public static string GetString558()
	{
		return StringCache[558] ?? Lookup(558, 19382, 69);
	}

	public static string GetString559()
	{
		// Three entries of 69 cover 207 positions, so this 47-length run of ten, 559 through 568,
		// begins at 19451.
		return StringCache[559] ?? Lookup(559, 19451, 47);
	}

	public static string GetString560()
	{
		return StringCache[560] ?? Lookup(560, 19498, 47);
	}

	public static string GetString561()
	{
		return StringCache[561] ?? Lookup(561, 19545, 47);
	}

	public static string GetString562()
	{
		return StringCache[562] ?? Lookup(562, 19592, 47);
	}

	public static string GetString563()
	{
		return StringCache[563] ?? Lookup(563, 19639, 47);
	}

	public static string GetString564()
	{
		return StringCache[564] ?? Lookup(564, 19686, 47);
	}

	public static string GetString565()
	{
		return StringCache[565] ?? Lookup(565, 19733, 47);
	}

	public static string GetString566()
	{
		return StringCache[566] ?? Lookup(566, 19780, 47);
	}

	public static string GetString567()
	{
		return StringCache[567] ?? Lookup(567, 19827, 47);
	}

	public static string GetString568()
	{
		return StringCache[568] ?? Lookup(568, 19874, 47);
	}

	public static string GetString569()
	{
		// Ten entries of 47 end at 19921. Lengths now shift by only one at a time, 43 then 44, so
		// a copied line that kept the old length would throw every later start off by the
		// difference.
		return StringCache[569] ?? Lookup(569, 19921, 43);
	}

	public static string GetString570()
	{
		return StringCache[570] ?? Lookup(570, 19964, 43);
	}

	public static string GetString571()
	{
		// Two entries of 43 give 19921 + 86 = 20007, the start of seven entries of 44.
		return StringCache[571] ?? Lookup(571, 20007, 44);
	}

	public static string GetString572()
	{
		return StringCache[572] ?? Lookup(572, 20051, 44);
	}

	public static string GetString573()
	{
		return StringCache[573] ?? Lookup(573, 20095, 44);
	}

	public static string GetString574()
	{
		return StringCache[574] ?? Lookup(574, 20139, 44);
	}

	public static string GetString575()
	{
		return StringCache[575] ?? Lookup(575, 20183, 44);
	}

	public static string GetString576()
	{
		return StringCache[576] ?? Lookup(576, 20227, 44);
	}

	public static string GetString577()
	{
		return StringCache[577] ?? Lookup(577, 20271, 44);
	}

	public static string GetString578()
	{
		// Seven entries of 44 take 308 positions: 20007 + 308 = 20315, where two entries of 78
		// begin.
		return StringCache[578] ?? Lookup(578, 20315, 78);
	}

	public static string GetString579()
	{
		return StringCache[579] ?? Lookup(579, 20393, 78);
	}

	public static string GetString580()
	{
		// Two entries of 78 end at 20315 + 156 = 20471; three entries of 41 follow.
		return StringCache[580] ?? Lookup(580, 20471, 41);
	}

	public static string GetString581()
	{
		return StringCache[581] ?? Lookup(581, 20512, 41);
	}

	public static string GetString582()
	{
		return StringCache[582] ?? Lookup(582, 20553, 41);
	}

	public static string GetString583()
	{
		// Three entries of 41 from 20471 end at 20594, where lengths move to 42 for three entries.
		return StringCache[583] ?? Lookup(583, 20594, 42);
	}

	public static string GetString584()
	{
		return StringCache[584] ?? Lookup(584, 20636, 42);
	}

	public static string GetString585()
	{
		return StringCache[585] ?? Lookup(585, 20678, 42);
	}

	public static string GetString586()
	{
		// Three entries of 42 give 20594 + 126 = 20720, the start of four entries of 46.
		return StringCache[586] ?? Lookup(586, 20720, 46);
	}

	public static string GetString587()
	{
		return StringCache[587] ?? Lookup(587, 20766, 46);
	}

	public static string GetString588()
	{
		return StringCache[588] ?? Lookup(588, 20812, 46);
	}

	public static string GetString589()
	{
		return StringCache[589] ?? Lookup(589, 20858, 46);
	}

	public static string GetString590()
	{
		// Four entries of 46 from 20720 end at 20904, where ten entries of 49 run through 599.
		return StringCache[590] ?? Lookup(590, 20904, 49);
	}

	public static string GetString591()
	{
		return StringCache[591] ?? Lookup(591, 20953, 49);
	}

	public static string GetString592()
	{
		return StringCache[592] ?? Lookup(592, 21002, 49);
	}

	public static string GetString593()
	{
		return StringCache[593] ?? Lookup(593, 21051, 49);
	}

	public static string GetString594()
	{
		return StringCache[594] ?? Lookup(594, 21100, 49);
	}

	public static string GetString595()
	{
		return StringCache[595] ?? Lookup(595, 21149, 49);
	}

	public static string GetString596()
	{
		return StringCache[596] ?? Lookup(596, 21198, 49);
	}

	public static string GetString597()
	{
		return StringCache[597] ?? Lookup(597, 21247, 49);
	}

	public static string GetString598()
	{
		return StringCache[598] ?? Lookup(598, 21296, 49);
	}

	public static string GetString599()
	{
		return StringCache[599] ?? Lookup(599, 21345, 49);
	}

	public static string GetString600()
	{
		// Ten entries of 49 take 490 positions: 20904 + 490 = 21394, then eight entries of 45
		// follow.
		return StringCache[600] ?? Lookup(600, 21394, 45);
	}

	public static string GetString601()
	{
		return StringCache[601] ?? Lookup(601, 21439, 45);
	}

	public static string GetString602()
	{
		return StringCache[602] ?? Lookup(602, 21484, 45);
	}

	public static string GetString603()
	{
		return StringCache[603] ?? Lookup(603, 21529, 45);
	}

	public static string GetString604()
	{
		return StringCache[604] ?? Lookup(604, 21574, 45);
	}

	public static string GetString605()
	{
		return StringCache[605] ?? Lookup(605, 21619, 45);
	}

	public static string GetString606()
	{
		return StringCache[606] ?? Lookup(606, 21664, 45);
	}

	public static string GetString607()
	{
		return StringCache[607] ?? Lookup(607, 21709, 45);
	}

	public static string GetString608()
	{
		// Eight entries of 45 end at 21394 + 360 = 21754. Two entries of 71 start here, followed
		// by single entries of 65 and 40.
		return StringCache[608] ?? Lookup(608, 21754, 71);
	}

	public static string GetString609()
	{
		return StringCache[609] ?? Lookup(609, 21825, 71);
	}

	public static string GetString610()
	{
		return StringCache[610] ?? Lookup(610, 21896, 65);
	}

	public static string GetString611()
	{
		return StringCache[611] ?? Lookup(611, 21961, 40);
	}

	public static string GetString612()
	{
		// From here lengths change often from one entry to the next, so starts can rarely be
		// checked by multiplying; each must equal the previous start plus the previous length,
		// here 21961 + 40 = 22001.
		return StringCache[612] ?? Lookup(612, 22001, 8);
	}

	public static string GetString613()
	{
		return StringCache[613] ?? Lookup(613, 22009, 8);
	}

	public static string GetString614()
	{
		return StringCache[614] ?? Lookup(614, 22017, 31);
	}

	public static string GetString615()
	{
		return StringCache[615] ?? Lookup(615, 22048, 18);
	}

	public static string GetString616()
	{
		return StringCache[616] ?? Lookup(616, 22066, 17);
	}

	public static string GetString617()
	{
		return StringCache[617] ?? Lookup(617, 22083, 12);
	}

	public static string GetString618()
	{
		return StringCache[618] ?? Lookup(618, 22095, 44);
	}

	public static string GetString619()
	{
		return StringCache[619] ?? Lookup(619, 22139, 4);
	}

	public static string GetString620()
	{
		// Entry 620 has length 0, so it takes no positions: it starts at 22139 + 4 = 22143, and
		// entry 621 starts at that same 22143. Lookup is still called with length 0 whenever slot
		// 620 is null.
		return StringCache[620] ?? Lookup(620, 22143, 0);
	}

	public static string GetString621()
	{
		// Entry 621 shares its start with the zero-length entry 620 and spans 421 positions,
		// ending at 22143 + 421 = 22564, where the one-position entry 622 begins.
		return StringCache[621] ?? Lookup(621, 22143, 421);
	}

	public static string GetString622()
	{
		return StringCache[622] ?? Lookup(622, 22564, 1);
	}

	public static string GetString623()
	{
		return StringCache[623] ?? Lookup(623, 22565, 8);
	}

	public static string GetString624()
	{
		return StringCache[624] ?? Lookup(624, 22573, 9);
	}

	public static string GetString625()
	{
		return StringCache[625] ?? Lookup(625, 22582, 16);
	}

	public static string GetString626()
	{
		return StringCache[626] ?? Lookup(626, 22598, 6);
	}

	public static string GetString627()
	{
		return StringCache[627] ?? Lookup(627, 22604, 5);
	}

	public static string GetString628()
	{
		return StringCache[628] ?? Lookup(628, 22609, 9);
	}

	public static string GetString629()
	{
		return StringCache[629] ?? Lookup(629, 22618, 7);
	}

	public static string GetString630()
	{
		return StringCache[630] ?? Lookup(630, 22625, 4);
	}

	public static string GetString631()
	{
		return StringCache[631] ?? Lookup(631, 22629, 7);
	}

	public static string GetString632()
	{
		return StringCache[632] ?? Lookup(632, 22636, 7);
	}

	public static string GetString633()
	{
		return StringCache[633] ?? Lookup(633, 22643, 7);
	}

	public static string GetString634()
	{
		return StringCache[634] ?? Lookup(634, 22650, 8);
	}

	public static string GetString635()
	{
		return StringCache[635] ?? Lookup(635, 22658, 5);
	}

	public static string GetString636()
	{
		// One of the length-1 entries, with 622, 640, 646, 647, 650, 682 and 683. It takes exactly
		// one position, so the next start is just one higher: 22663 + 1 = 22664.
		return StringCache[636] ?? Lookup(636, 22663, 1);
	}

	public static string GetString637()
	{
		return StringCache[637] ?? Lookup(637, 22664, 9);
	}

	public static string GetString638()
	{
		return StringCache[638] ?? Lookup(638, 22673, 6);
	}

	public static string GetString639()
	{
		return StringCache[639] ?? Lookup(639, 22679, 7);
	}

	public static string GetString640()
	{
		return StringCache[640] ?? Lookup(640, 22686, 1);
	}

	public static string GetString641()
	{
		return StringCache[641] ?? Lookup(641, 22687, 15);
	}

	public static string GetString642()
	{
		return StringCache[642] ?? Lookup(642, 22702, 4);
	}

	public static string GetString643()
	{
		return StringCache[643] ?? Lookup(643, 22706, 7);
	}

	public static string GetString644()
	{
		return StringCache[644] ?? Lookup(644, 22713, 11);
	}

	public static string GetString645()
	{
		// Length 2 from 22724, so the next two entries, both of length 1, start at 22726 and
		// 22727.
		return StringCache[645] ?? Lookup(645, 22724, 2);
	}

	public static string GetString646()
	{
		return StringCache[646] ?? Lookup(646, 22726, 1);
	}

	public static string GetString647()
	{
		return StringCache[647] ?? Lookup(647, 22727, 1);
	}

	public static string GetString648()
	{
		return StringCache[648] ?? Lookup(648, 22728, 12);
	}

	public static string GetString649()
	{
		return StringCache[649] ?? Lookup(649, 22740, 7);
	}

	public static string GetString650()
	{
		return StringCache[650] ?? Lookup(650, 22747, 1);
	}

	public static string GetString651()
	{
		return StringCache[651] ?? Lookup(651, 22748, 4);
	}

	public static string GetString652()
	{
		return StringCache[652] ?? Lookup(652, 22752, 34);
	}

	public static string GetString653()
	{
		return StringCache[653] ?? Lookup(653, 22786, 21);
	}

	public static string GetString654()
	{
		return StringCache[654] ?? Lookup(654, 22807, 10);
	}

	public static string GetString655()
	{
		return StringCache[655] ?? Lookup(655, 22817, 9);
	}

	public static string GetString656()
	{
		return StringCache[656] ?? Lookup(656, 22826, 6);
	}

	public static string GetString657()
	{
		return StringCache[657] ?? Lookup(657, 22832, 12);
	}

	public static string GetString658()
	{
		return StringCache[658] ?? Lookup(658, 22844, 15);
	}

	public static string GetString659()
	{
		return StringCache[659] ?? Lookup(659, 22859, 16);
	}

	public static string GetString660()
	{
		return StringCache[660] ?? Lookup(660, 22875, 42);
	}

	public static string GetString661()
	{
		// At 103 positions this entry is far longer than its neighbours: 22917 + 103 = 23020, the
		// start of entry 662.
		return StringCache[661] ?? Lookup(661, 22917, 103);
	}

	public static string GetString662()
	{
		return StringCache[662] ?? Lookup(662, 23020, 7);
	}

	public static string GetString663()
	{
		return StringCache[663] ?? Lookup(663, 23027, 13);
	}

	public static string GetString664()
	{
		return StringCache[664] ?? Lookup(664, 23040, 39);
	}

	public static string GetString665()
	{
		return StringCache[665] ?? Lookup(665, 23079, 3);
	}

	public static string GetString666()
	{
		return StringCache[666] ?? Lookup(666, 23082, 14);
	}

	public static string GetString667()
	{
		return StringCache[667] ?? Lookup(667, 23096, 12);
	}

	public static string GetString668()
	{
		// The largest entry in this table, 6916 positions, more than a quarter of the
		// 26350-position span. It ends at 23108 + 6916 = 30024. Changing this length would move
		// the starts of all 80 later entries, 669 through 748, by the same amount.
		return StringCache[668] ?? Lookup(668, 23108, 6916);
	}

	public static string GetString669()
	{
		return StringCache[669] ?? Lookup(669, 30024, 14);
	}

	public static string GetString670()
	{
		return StringCache[670] ?? Lookup(670, 30038, 20);
	}

	public static string GetString671()
	{
		return StringCache[671] ?? Lookup(671, 30058, 25);
	}

	public static string GetString672()
	{
		return StringCache[672] ?? Lookup(672, 30083, 14);
	}

	public static string GetString673()
	{
		return StringCache[673] ?? Lookup(673, 30097, 20);
	}

	public static string GetString674()
	{
		return StringCache[674] ?? Lookup(674, 30117, 20);
	}

	public static string GetString675()
	{
		return StringCache[675] ?? Lookup(675, 30137, 17);
	}

	public static string GetString676()
	{
		return StringCache[676] ?? Lookup(676, 30154, 4);
	}

	public static string GetString677()
	{
		return StringCache[677] ?? Lookup(677, 30158, 39);
	}

	public static string GetString678()
	{
		return StringCache[678] ?? Lookup(678, 30197, 18);
	}

	public static string GetString679()
	{
		return StringCache[679] ?? Lookup(679, 30215, 2);
	}

	public static string GetString680()
	{
		return StringCache[680] ?? Lookup(680, 30217, 12);
	}

	public static string GetString681()
	{
		return StringCache[681] ?? Lookup(681, 30229, 12);
	}

	public static string GetString682()
	{
		return StringCache[682] ?? Lookup(682, 30241, 1);
	}

	public static string GetString683()
	{
		return StringCache[683] ?? Lookup(683, 30242, 1);
	}

	public static string GetString684()
	{
		return StringCache[684] ?? Lookup(684, 30243, 40);
	}

	public static string GetString685()
	{
		// Entry 685 spans 252 positions: 30283 + 252 = 30535. The eight entries after it, 686
		// through 693, are each 10 positions or fewer.
		return StringCache[685] ?? Lookup(685, 30283, 252);
	}

	public static string GetString686()
	{
		return StringCache[686] ?? Lookup(686, 30535, 10);
	}

	public static string GetString687()
	{
		return StringCache[687] ?? Lookup(687, 30545, 10);
	}

	public static string GetString688()
	{
		return StringCache[688] ?? Lookup(688, 30555, 6);
	}

	public static string GetString689()
	{
		return StringCache[689] ?? Lookup(689, 30561, 10);
	}

	public static string GetString690()
	{
		return StringCache[690] ?? Lookup(690, 30571, 4);
	}

	public static string GetString691()
	{
		return StringCache[691] ?? Lookup(691, 30575, 4);
	}

	public static string GetString692()
	{
		return StringCache[692] ?? Lookup(692, 30579, 9);
	}

	public static string GetString693()
	{
		return StringCache[693] ?? Lookup(693, 30588, 6);
	}

	public static string GetString694()
	{
		// Three long entries in a row: 414, 137 and 305 positions. Summed, 30594 + 414 + 137 + 305
		// = 31450, the start of entry 697.
		return StringCache[694] ?? Lookup(694, 30594, 414);
	}

	public static string GetString695()
	{
		return StringCache[695] ?? Lookup(695, 31008, 137);
	}

	public static string GetString696()
	{
		return StringCache[696] ?? Lookup(696, 31145, 305);
	}

	public static string GetString697()
	{
		return StringCache[697] ?? Lookup(697, 31450, 49);
	}

	public static string GetString698()
	{
		return StringCache[698] ?? Lookup(698, 31499, 52);
	}

	public static string GetString699()
	{
		return StringCache[699] ?? Lookup(699, 31551, 42);
	}

	public static string GetString700()
	{
		return StringCache[700] ?? Lookup(700, 31593, 36);
	}

	public static string GetString701()
	{
		// The third argument, 702, is a length and not an index, even though it equals the next
		// entry's number. The next entry, 702, starts at 31629 + 702 = 32331.
		return StringCache[701] ?? Lookup(701, 31629, 702);
	}

	public static string GetString702()
	{
		return StringCache[702] ?? Lookup(702, 32331, 6);
	}

	public static string GetString703()
	{
		return StringCache[703] ?? Lookup(703, 32337, 5);
	}

	public static string GetString704()
	{
		return StringCache[704] ?? Lookup(704, 32342, 5);
	}

	public static string GetString705()
	{
		return StringCache[705] ?? Lookup(705, 32347, 4);
	}

	public static string GetString706()
	{
		return StringCache[706] ?? Lookup(706, 32351, 7);
	}

	public static string GetString707()
	{
		return StringCache[707] ?? Lookup(707, 32358, 7);
	}

	public static string GetString708()
	{
		return StringCache[708] ?? Lookup(708, 32365, 13);
	}

	public static string GetString709()
	{
		return StringCache[709] ?? Lookup(709, 32378, 12);
	}

	public static string GetString710()
	{
		return StringCache[710] ?? Lookup(710, 32390, 10);
	}

	public static string GetString711()
	{
		return StringCache[711] ?? Lookup(711, 32400, 7);
	}

	public static string GetString712()
	{
		return StringCache[712] ?? Lookup(712, 32407, 11);
	}

	public static string GetString713()
	{
		// Entries 713 through 716 each have length 8, so their starts step 32418, 32426, 32434 and
		// 32442, and entry 717 begins at 32450.
		return StringCache[713] ?? Lookup(713, 32418, 8);
	}

	public static string GetString714()
	{
		return StringCache[714] ?? Lookup(714, 32426, 8);
	}

	public static string GetString715()
	{
		return StringCache[715] ?? Lookup(715, 32434, 8);
	}

	public static string GetString716()
	{
		return StringCache[716] ?? Lookup(716, 32442, 8);
	}

	public static string GetString717()
	{
		return StringCache[717] ?? Lookup(717, 32450, 13);
	}

	public static string GetString718()
	{
		return StringCache[718] ?? Lookup(718, 32463, 5);
	}

	public static string GetString719()
	{
		return StringCache[719] ?? Lookup(719, 32468, 14);
	}

	public static string GetString720()
	{
		return StringCache[720] ?? Lookup(720, 32482, 5);
	}

	public static string GetString721()
	{
		return StringCache[721] ?? Lookup(721, 32487, 6);
	}

	public static string GetString722()
	{
		return StringCache[722] ?? Lookup(722, 32493, 8);
	}

	public static string GetString723()
	{
		// A 64-length entry among short ones: 32501 + 64 = 32565, where the 54-length entry 724
		// starts.
		return StringCache[723] ?? Lookup(723, 32501, 64);
	}

	public static string GetString724()
	{
		return StringCache[724] ?? Lookup(724, 32565, 54);
	}

	public static string GetString725()
	{
		return StringCache[725] ?? Lookup(725, 32619, 13);
	}

	public static string GetString726()
	{
		return StringCache[726] ?? Lookup(726, 32632, 18);
	}

	public static string GetString727()
	{
		return StringCache[727] ?? Lookup(727, 32650, 28);
	}

	public static string GetString728()
	{
		return StringCache[728] ?? Lookup(728, 32678, 35);
	}

	public static string GetString729()
	{
		return StringCache[729] ?? Lookup(729, 32713, 33);
	}

	public static string GetString730()
	{
		return StringCache[730] ?? Lookup(730, 32746, 18);
	}

	public static string GetString731()
	{
		// Two 18-length entries back to back: 32746 + 18 = 32764 here, and 32764 + 18 = 32782 for
		// entry 732.
		return StringCache[731] ?? Lookup(731, 32764, 18);
	}

	public static string GetString732()
	{
		return StringCache[732] ?? Lookup(732, 32782, 22);
	}

	public static string GetString733()
	{
		return StringCache[733] ?? Lookup(733, 32804, 11);
	}

	public static string GetString734()
	{
		return StringCache[734] ?? Lookup(734, 32815, 22);
	}

	public static string GetString735()
	{
		return StringCache[735] ?? Lookup(735, 32837, 18);
	}

	public static string GetString736()
	{
		return StringCache[736] ?? Lookup(736, 32855, 12);
	}

	public static string GetString737()
	{
		return StringCache[737] ?? Lookup(737, 32867, 10);
	}

	public static string GetString738()
	{
		return StringCache[738] ?? Lookup(738, 32877, 15);
	}

	public static string GetString739()
	{
		// Third-largest entry, after 668 and 742, at 1081 positions, ending at 32892 + 1081 =
		// 33973.
		return StringCache[739] ?? Lookup(739, 32892, 1081);
	}

	public static string GetString740()
	{
		return StringCache[740] ?? Lookup(740, 33973, 10);
	}

	public static string GetString741()
	{
		return StringCache[741] ?? Lookup(741, 33983, 16);
	}

	public static string GetString742()
	{
		// At 1371 positions this is the second-largest entry after 668: 33999 + 1371 = 35370.
		return StringCache[742] ?? Lookup(742, 33999, 1371);
	}

	public static string GetString743()
	{
		return StringCache[743] ?? Lookup(743, 35370, 15);
	}

	public static string GetString744()
	{
		return StringCache[744] ?? Lookup(744, 35385, 7);
	}

	public static string GetString745()
	{
		return StringCache[745] ?? Lookup(745, 35392, 4);
	}

	public static string GetString746()
	{
		return StringCache[746] ?? Lookup(746, 35396, 5);
	}

	public static string GetString747()
	{
		return StringCache[747] ?? Lookup(747, 35401, 4);
	}

	public static string GetString748()
	{
		// Last entry in the table: it ends at 35405 + 13 = 35418. An accessor for index 749 would
		// have to start there to keep the range unbroken, and would need its own StringCache slot
		// at 749.
		return StringCache[748] ?? Lookup(748, 35405, 13);
	}
}
