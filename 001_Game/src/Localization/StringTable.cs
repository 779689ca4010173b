/*
 * Returns fixed-numbered text strings, reading each from a shared Cache and calling DecodeString
 * only when that slot holds null. Every accessor reads Cache at its own number. On a miss it
 * passes that same number, plus an offset and a length into the packed data, to DecodeString. The
 * offsets form one unbroken run: each entry starts exactly where the previous one ends, from 7539
 * for entry 354 up to 14207 just past entry 707. The accessors share no state besides Cache and
 * DecodeString, and they need no call order, because each one either finds its slot filled or
 * decodes it itself.
 */
namespace Localization {
    internal partial class StringTable {
        /// <summary>
        /// The null-coalescing operator evaluates DecodeString only when Cache[354] is null, so a
        /// filled slot comes back at once with no decoding. The number 354 appears three times: in
        /// the method name, in the Cache index and as the first argument. The slot that is read and
        /// the key that is decoded only match while all three agree.
        /// </summary>
        public static string CachedText354() {
            // Offset 7539 plus length 6 gives 7545, which is exactly where entry 355 starts. That
            // gap-free chaining holds for every pair of neighbours in this class.
            return Cache[354] ?? DecodeString(354, 7539, 6);
        }
        public static string CachedText355() {
            // Same length as entry 354, but a different offset, so these two entries decode from
            // separate spans of the packed data.
            return Cache[355] ?? DecodeString(355, 7545, 6);
        }
        public static string CachedText356() {
            return Cache[356] ?? DecodeString(356, 7551, 5);
        }
        public static string CachedText357() {
            return Cache[357] ?? DecodeString(357, 7556, 5);
        }
        public static string CachedText358() {
            // Span 7561 to 7570 is 9 long, and entry 359 then runs from 7570 to 7579. Two equal
            // lengths side by side say nothing about whether the decoded strings are related.
            return Cache[358] ?? DecodeString(358, 7561, 9);
        }
        public static string CachedText359() {
            return Cache[359] ?? DecodeString(359, 7570, 9);
        }
        public static string CachedText360() {
            return Cache[360] ?? DecodeString(360, 7579, 12);
        }
        public static string CachedText361() {
            return Cache[361] ?? DecodeString(361, 7591, 12);
        }
        public static string CachedText362() {
            return Cache[362] ?? DecodeString(362, 7603, 7);
        }
        public static string CachedText363() {
            return Cache[363] ?? DecodeString(363, 7610, 7);
        }
        public static string CachedText364() {
            // Entries 364 through 373 are all 4 long and start at 7617. Ten of them step the
            // offset by 4 each, reaching 7657 at entry 373 and 7661 where entry 374 begins.
            return Cache[364] ?? DecodeString(364, 7617, 4);
        }
        public static string CachedText365() {
            return Cache[365] ?? DecodeString(365, 7621, 4);
        }
        public static string CachedText366() {
            return Cache[366] ?? DecodeString(366, 7625, 6);
        }
        public static string CachedText367() {
            return Cache[367] ?? DecodeString(367, 7631, 6);
        }
        public static string CachedText368() {
            return Cache[368] ?? DecodeString(368, 7637, 4);
        }
        public static string CachedText369() {
            return Cache[369] ?? DecodeString(369, 7641, 4);
        }
        public static string CachedText370() {
            return Cache[370] ?? DecodeString(370, 7645, 4);
        }
        public static string CachedText371() {
            return Cache[371] ?? DecodeString(371, 7649, 4);
        }
        public static string CachedText372() {
            return Cache[372] ?? DecodeString(372, 7653, 4);
        }
        public static string CachedText373() {
            return Cache[373] ?? DecodeString(373, 7657, 4);
        }
        public static string CachedText374() {
            // 7661 plus 8 is 7669, the start of entry 375. If a rebuilt data block changed this
            // length to 9, every offset after it in this run would have to move up by one to keep
            // the chain intact.
            return Cache[374] ?? DecodeString(374, 7661, 8);
        }
        public static string CachedText375() {
            return Cache[375] ?? DecodeString(375, 7669, 8);
        }
        public static string CachedText376() {
            return Cache[376] ?? DecodeString(376, 7677, 9);
        }
        public static string CachedText377() {
            return Cache[377] ?? DecodeString(377, 7686, 9);
        }
        public static string CachedText378() {
            return Cache[378] ?? DecodeString(378, 7695, 8);
        }
        public static string CachedText379() {
            return Cache[379] ?? DecodeString(379, 7703, 8);
        }
        public static string CachedText380() {
            return Cache[380] ?? DecodeString(380, 7711, 12);
        }
        public static string CachedText381() {
            return Cache[381] ?? DecodeString(381, 7723, 12);
        }
        public static string CachedText382() {
            // A 20-long span, 7735 to 7755. The next entry is only 9 long (7755 to 7764), so the
            // lengths are not grouped in fixed-size blocks and each offset must be read from its
            // own call.
            return Cache[382] ?? DecodeString(382, 7735, 20);
        }
        public static string CachedText383() {
            return Cache[383] ?? DecodeString(383, 7755, 9);
        }
        public static string CachedText384() {
            // Length 21 from 7764 reaches 7785, and entry 385 then takes 20 more to 7805.
            return Cache[384] ?? DecodeString(384, 7764, 21);
        }
        public static string CachedText385() {
            return Cache[385] ?? DecodeString(385, 7785, 20);
        }
        public static string CachedText386() {
            return Cache[386] ?? DecodeString(386, 7805, 7);
        }
        public static string CachedText387() {
            return Cache[387] ?? DecodeString(387, 7812, 7);
        }
        public static string CachedText388() {
            return Cache[388] ?? DecodeString(388, 7819, 6);
        }
        public static string CachedText389() {
            return Cache[389] ?? DecodeString(389, 7825, 6);
        }
        public static string CachedText390() {
            return Cache[390] ?? DecodeString(390, 7831, 10);
        }
        public static string CachedText391() {
            return Cache[391] ?? DecodeString(391, 7841, 10);
        }
        public static string CachedText392() {
            return Cache[392] ?? DecodeString(392, 7851, 8);
        }
        public static string CachedText393() {
            return Cache[393] ?? DecodeString(393, 7859, 8);
        }
        public static string CachedText394() {
            // One of the shortest spans here: 7867 plus 2 ends at 7869, where entry 395 begins. A
            // short length means a narrow slice of packed data is decoded, not an empty one.
            return Cache[394] ?? DecodeString(394, 7867, 2);
        }
        public static string CachedText395() {
            return Cache[395] ?? DecodeString(395, 7869, 8);
        }
        public static string CachedText396() {
            return Cache[396] ?? DecodeString(396, 7877, 11);
        }
        public static string CachedText397() {
            // A 30-long span from 7888 ends at 7918. That is where the longest pair in this class
            // begins.
            return Cache[397] ?? DecodeString(397, 7888, 30);
        }
        public static string CachedText398() {
            // Entries 398 and 399 are both 117 long, the largest lengths in this class. 7918 plus
            // 117 gives 8035, and 8035 plus 117 gives 8152, where entry 400 starts.
            return Cache[398] ?? DecodeString(398, 7918, 117);
        }
        public static string CachedText399() {
            // The second of the two 117-long spans. Its end at 8152 confirms the chain continues
            // without a gap after the long pair.
            return Cache[399] ?? DecodeString(399, 8035, 117);
        }
        public static string CachedText400() {
            return Cache[400] ?? DecodeString(400, 8152, 6);
        }
        public static string CachedText401() {
            return Cache[401] ?? DecodeString(401, 8158, 10);
        }
        public static string CachedText402() {
            return Cache[402] ?? DecodeString(402, 8168, 17);
        }
        public static string CachedText403() {
            return Cache[403] ?? DecodeString(403, 8185, 6);
        }
        public static string CachedText404() {
            // 8191 plus 28 gives 8219. The next four entries then add 21, 23, 19 and 21, reaching
            // 8303 at entry 409.
            return Cache[404] ?? DecodeString(404, 8191, 28);
        }
        public static string CachedText405() {
            return Cache[405] ?? DecodeString(405, 8219, 21);
        }
        public static string CachedText406() {
            return Cache[406] ?? DecodeString(406, 8240, 23);
        }
        public static string CachedText407() {
            return Cache[407] ?? DecodeString(407, 8263, 19);
        }
        public static string CachedText408() {
            return Cache[408] ?? DecodeString(408, 8282, 21);
        }
        public static string CachedText409() {
            return Cache[409] ?? DecodeString(409, 8303, 13);
        }
        public static string CachedText410() {
            // A 34-long span, 8316 to 8350. After it, entries 411 and 412 are 7 each, ending at
            // 8364.
            return Cache[410] ?? DecodeString(410, 8316, 34);
        }
        public static string CachedText411() {
            return Cache[411] ?? DecodeString(411, 8350, 7);
        }
        public static string CachedText412() {
            return Cache[412] ?? DecodeString(412, 8357, 7);
        }
        public static string CachedText413() {
            return Cache[413] ?? DecodeString(413, 8364, 13);
        }
        public static string CachedText414() {
            // 51 long from 8377, ending at 8428. That is the longest span between the 117-long
            // pair and entry 591.
            return Cache[414] ?? DecodeString(414, 8377, 51);
        }
        public static string CachedText415() {
            return Cache[415] ?? DecodeString(415, 8428, 6);
        }
        public static string CachedText416() {
            return Cache[416] ?? DecodeString(416, 8434, 32);
        }
        public static string CachedText417() {
            return Cache[417] ?? DecodeString(417, 8466, 28);
        }
        public static string CachedText418() {
            return Cache[418] ?? DecodeString(418, 8494, 9);
        }
        public static string CachedText419() {
            return Cache[419] ?? DecodeString(419, 8503, 7);
        }
        public static string CachedText420() {
            // Entries 420 through 434 mix lengths 1 and 2. Starting at 8510, four entries of 1
            // reach 8514, three of 2 reach 8520, four of 1 reach 8524 and four of 2 reach 8532,
            // where entry 435 begins.
            return Cache[420] ?? DecodeString(420, 8510, 1);
        }
        public static string CachedText421() {
            return Cache[421] ?? DecodeString(421, 8511, 1);
        }
        public static string CachedText422() {
            return Cache[422] ?? DecodeString(422, 8512, 1);
        }
        public static string CachedText423() {
            return Cache[423] ?? DecodeString(423, 8513, 1);
        }
        public static string CachedText424() {
            // First of the 2-long group, 8514 to 8516. Each step in this cluster is small, so a
            // wrong length would shift every later offset by a visible amount.
            return Cache[424] ?? DecodeString(424, 8514, 2);
        }
        public static string CachedText425() {
            return Cache[425] ?? DecodeString(425, 8516, 2);
        }
        public static string CachedText426() {
            return Cache[426] ?? DecodeString(426, 8518, 2);
        }
        public static string CachedText427() {
            return Cache[427] ?? DecodeString(427, 8520, 1);
        }
        public static string CachedText428() {
            return Cache[428] ?? DecodeString(428, 8521, 1);
        }
        public static string CachedText429() {
            return Cache[429] ?? DecodeString(429, 8522, 1);
        }
        public static string CachedText430() {
            return Cache[430] ?? DecodeString(430, 8523, 1);
        }
        public static string CachedText431() {
            // Entries 431 through 434 are each 2 long: 8524, 8526, 8528 and 8530. The run ends at
            // 8532.
            return Cache[431] ?? DecodeString(431, 8524, 2);
        }
        public static string CachedText432() {
            return Cache[432] ?? DecodeString(432, 8526, 2);
        }
        public static string CachedText433() {
            return Cache[433] ?? DecodeString(433, 8528, 2);
        }
        public static string CachedText434() {
            return Cache[434] ?? DecodeString(434, 8530, 2);
        }
        public static string CachedText435() {
            return Cache[435] ?? DecodeString(435, 8532, 5);
        }
        public static string CachedText436() {
            return Cache[436] ?? DecodeString(436, 8537, 6);
        }
        public static string CachedText437() {
            return Cache[437] ?? DecodeString(437, 8543, 5);
        }
        public static string CachedText438() {
            return Cache[438] ?? DecodeString(438, 8548, 7);
        }
        public static string CachedText439() {
            return Cache[439] ?? DecodeString(439, 8555, 7);
        }
        public static string CachedText440() {
            // 8562 plus 36 gives 8598, a much wider span than the 6-long entries 441 and 442 that
            // follow it.
            return Cache[440] ?? DecodeString(440, 8562, 36);
        }
        public static string CachedText441() {
            return Cache[441] ?? DecodeString(441, 8598, 6);
        }
        public static string CachedText442() {
            return Cache[442] ?? DecodeString(442, 8604, 6);
        }
        public static string CachedText443() {
            return Cache[443] ?? DecodeString(443, 8610, 18);
        }
        public static string CachedText444() {
            return Cache[444] ?? DecodeString(444, 8628, 19);
        }
        public static string CachedText445() {
            // Entries 445 through 454 are all between 28 and 34 long. From 8647 they add 30, 32,
            // 28, 30, 32, 34, 31, 33, 30 and 32, reaching 8959.
            return Cache[445] ?? DecodeString(445, 8647, 30);
        }
        public static string CachedText446() {
            return Cache[446] ?? DecodeString(446, 8677, 32);
        }
        public static string CachedText447() {
            return Cache[447] ?? DecodeString(447, 8709, 28);
        }
        public static string CachedText448() {
            return Cache[448] ?? DecodeString(448, 8737, 30);
        }
        public static string CachedText449() {
            return Cache[449] ?? DecodeString(449, 8767, 32);
        }
        public static string CachedText450() {
            // The widest in that group at 34: 8799 to 8833.
            return Cache[450] ?? DecodeString(450, 8799, 34);
        }
        public static string CachedText451() {
            return Cache[451] ?? DecodeString(451, 8833, 31);
        }
        public static string CachedText452() {
            return Cache[452] ?? DecodeString(452, 8864, 33);
        }
        public static string CachedText453() {
            return Cache[453] ?? DecodeString(453, 8897, 30);
        }
        public static string CachedText454() {
            // The last of the ten-entry group ends at 8927 plus 32, which is 8959, the start of
            // entry 455.
            return Cache[454] ?? DecodeString(454, 8927, 32);
        }
        public static string CachedText455() {
            return Cache[455] ?? DecodeString(455, 8959, 23);
        }
        public static string CachedText456() {
            return Cache[456] ?? DecodeString(456, 8982, 24);
        }
        public static string CachedText457() {
            return Cache[457] ?? DecodeString(457, 9006, 5);
        }
        public static string CachedText458() {
            return Cache[458] ?? DecodeString(458, 9011, 6);
        }
        public static string CachedText459() {
            return Cache[459] ?? DecodeString(459, 9017, 13);
        }
        public static string CachedText460() {
            return Cache[460] ?? DecodeString(460, 9030, 11);
        }
        public static string CachedText461() {
            return Cache[461] ?? DecodeString(461, 9041, 7);
        }
        public static string CachedText462() {
            return Cache[462] ?? DecodeString(462, 9048, 14);
        }
        public static string CachedText463() {
            return Cache[463] ?? DecodeString(463, 9062, 12);
        }
        public static string CachedText464() {
            return Cache[464] ?? DecodeString(464, 9074, 10);
        }
        public static string CachedText465() {
            return Cache[465] ?? DecodeString(465, 9084, 11);
        }
        public static string CachedText466() {
            return Cache[466] ?? DecodeString(466, 9095, 10);
        }
        public static string CachedText467() {
            // Length 3 from 9105 ends at 9108, where the 5-long entry 468 begins.
            return Cache[467] ?? DecodeString(467, 9105, 3);
        }
        public static string CachedText468() {
            return Cache[468] ?? DecodeString(468, 9108, 5);
        }
        public static string CachedText469() {
            return Cache[469] ?? DecodeString(469, 9113, 8);
        }
        public static string CachedText470() {
            return Cache[470] ?? DecodeString(470, 9121, 7);
        }
        public static string CachedText471() {
            // Entries 471 through 475 are five consecutive 6-long spans. They run 9128, 9134,
            // 9140, 9146 and 9152, covering 30 positions in total and ending at 9158.
            return Cache[471] ?? DecodeString(471, 9128, 6);
        }
        public static string CachedText472() {
            return Cache[472] ?? DecodeString(472, 9134, 6);
        }
        public static string CachedText473() {
            return Cache[473] ?? DecodeString(473, 9140, 6);
        }
        public static string CachedText474() {
            return Cache[474] ?? DecodeString(474, 9146, 6);
        }
        public static string CachedText475() {
            return Cache[475] ?? DecodeString(475, 9152, 6);
        }
        public static string CachedText476() {
            // 9158 plus 15 gives 9173, and entry 477 adds 17 to reach 9190.
            return Cache[476] ?? DecodeString(476, 9158, 15);
        }
        public static string CachedText477() {
            return Cache[477] ?? DecodeString(477, 9173, 17);
        }
        public static string CachedText478() {
            return Cache[478] ?? DecodeString(478, 9190, 7);
        }
        public static string CachedText479() {
            return Cache[479] ?? DecodeString(479, 9197, 13);
        }
        public static string CachedText480() {
            return Cache[480] ?? DecodeString(480, 9210, 14);
        }
        public static string CachedText481() {
            return Cache[481] ?? DecodeString(481, 9224, 12);
        }
        public static string CachedText482() {
            return Cache[482] ?? DecodeString(482, 9236, 16);
        }
        public static string CachedText483() {
            return Cache[483] ?? DecodeString(483, 9252, 12);
        }
        public static string CachedText484() {
            return Cache[484] ?? DecodeString(484, 9264, 14);
        }
        public static string CachedText485() {
            return Cache[485] ?? DecodeString(485, 9278, 12);
        }
        public static string CachedText486() {
            return Cache[486] ?? DecodeString(486, 9290, 14);
        }
        public static string CachedText487() {
            return Cache[487] ?? DecodeString(487, 9304, 15);
        }
        public static string CachedText488() {
            return Cache[488] ?? DecodeString(488, 9319, 15);
        }
        public static string CachedText489() {
            return Cache[489] ?? DecodeString(489, 9334, 11);
        }
        public static string CachedText490() {
            return Cache[490] ?? DecodeString(490, 9345, 7);
        }
        public static string CachedText491() {
            return Cache[491] ?? DecodeString(491, 9352, 11);
        }
        public static string CachedText492() {
            return Cache[492] ?? DecodeString(492, 9363, 14);
        }
        public static string CachedText493() {
            return Cache[493] ?? DecodeString(493, 9377, 21);
        }
        public static string CachedText494() {
            return Cache[494] ?? DecodeString(494, 9398, 16);
        }
        public static string CachedText495() {
            return Cache[495] ?? DecodeString(495, 9414, 20);
        }
        public static string CachedText496() {
            return Cache[496] ?? DecodeString(496, 9434, 23);
        }
        public static string CachedText497() {
            return Cache[497] ?? DecodeString(497, 9457, 18);
        }
        public static string CachedText498() {
            // A 29-long span, 9475 to 9504, then a 22-long one to 9526.
            return Cache[498] ?? DecodeString(498, 9475, 29);
        }
        public static string CachedText499() {
            return Cache[499] ?? DecodeString(499, 9504, 22);
        }
        public static string CachedText500() {
            return Cache[500] ?? DecodeString(500, 9526, 16);
        }
        public static string CachedText501() {
            return Cache[501] ?? DecodeString(501, 9542, 23);
        }
        public static string CachedText502() {
            return Cache[502] ?? DecodeString(502, 9565, 9);
        }
        public static string CachedText503() {
            return Cache[503] ?? DecodeString(503, 9574, 14);
        }
        public static string CachedText504() {
            return Cache[504] ?? DecodeString(504, 9588, 18);
        }
        public static string CachedText505() {
            return Cache[505] ?? DecodeString(505, 9606, 12);
        }
        public static string CachedText506() {
            return Cache[506] ?? DecodeString(506, 9618, 20);
        }
        public static string CachedText507() {
            return Cache[507] ?? DecodeString(507, 9638, 12);
        }
        public static string CachedText508() {
            return Cache[508] ?? DecodeString(508, 9650, 16);
        }
        public static string CachedText509() {
            return Cache[509] ?? DecodeString(509, 9666, 30);
        }
        public static string CachedText510() {
            return Cache[510] ?? DecodeString(510, 9696, 29);
        }
        public static string CachedText511() {
            return Cache[511] ?? DecodeString(511, 9725, 32);
        }
        public static string CachedText512() {
            // 37 long from 9757 to 9794, one of the widest spans before entry 591.
            return Cache[512] ?? DecodeString(512, 9757, 37);
        }
        public static string CachedText513() {
            return Cache[513] ?? DecodeString(513, 9794, 29);
        }
        public static string CachedText514() {
            return Cache[514] ?? DecodeString(514, 9823, 25);
        }
        public static string CachedText515() {
            return Cache[515] ?? DecodeString(515, 9848, 19);
        }
        public static string CachedText516() {
            return Cache[516] ?? DecodeString(516, 9867, 10);
        }
        public static string CachedText517() {
            return Cache[517] ?? DecodeString(517, 9877, 10);
        }
        public static string CachedText518() {
            return Cache[518] ?? DecodeString(518, 9887, 14);
        }
        public static string CachedText519() {
            return Cache[519] ?? DecodeString(519, 9901, 13);
        }
        public static string CachedText520() {
            return Cache[520] ?? DecodeString(520, 9914, 12);
        }
        public static string CachedText521() {
            return Cache[521] ?? DecodeString(521, 9926, 17);
        }
        public static string CachedText522() {
            return Cache[522] ?? DecodeString(522, 9943, 12);
        }
        public static string CachedText523() {
            return Cache[523] ?? DecodeString(523, 9955, 9);
        }
        public static string CachedText524() {
            return Cache[524] ?? DecodeString(524, 9964, 12);
        }
        public static string CachedText525() {
            return Cache[525] ?? DecodeString(525, 9976, 14);
        }
        public static string CachedText526() {
            return Cache[526] ?? DecodeString(526, 9990, 17);
        }
        public static string CachedText527() {
            // The offsets pass five digits here: 10007 plus 10 gives 10017. Any storage for
            // offsets must therefore hold values above 9999.
            return Cache[527] ?? DecodeString(527, 10007, 10);
        }
        public static string CachedText528() {
            return Cache[528] ?? DecodeString(528, 10017, 12);
        }
        public static string CachedText529() {
            return Cache[529] ?? DecodeString(529, 10029, 18);
        }
        public static string CachedText530() {
            return Cache[530] ?? DecodeString(530, 10047, 17);
        }
        public static string CachedText531() {
            return Cache[531] ?? DecodeString(531, 10064, 18);
        }
        public static string CachedText532() {
            return Cache[532] ?? DecodeString(532, 10082, 13);
        }
        public static string CachedText533() {
            return Cache[533] ?? DecodeString(533, 10095, 11);
        }
        public static string CachedText534() {
            return Cache[534] ?? DecodeString(534, 10106, 16);
        }
        public static string CachedText535() {
            return Cache[535] ?? DecodeString(535, 10122, 15);
        }
        public static string CachedText536() {
            return Cache[536] ?? DecodeString(536, 10137, 13);
        }
        public static string CachedText537() {
            return Cache[537] ?? DecodeString(537, 10150, 17);
        }
        public static string CachedText538() {
            return Cache[538] ?? DecodeString(538, 10167, 8);
        }
        public static string CachedText539() {
            return Cache[539] ?? DecodeString(539, 10175, 12);
        }
        public static string CachedText540() {
            return Cache[540] ?? DecodeString(540, 10187, 21);
        }
        public static string CachedText541() {
            return Cache[541] ?? DecodeString(541, 10208, 16);
        }
        public static string CachedText542() {
            return Cache[542] ?? DecodeString(542, 10224, 20);
        }
        public static string CachedText543() {
            // 10244 plus 27 gives 10271. Entries 544 through 548 then add 23, 20, 22, 23 and 25,
            // reaching 10384.
            return Cache[543] ?? DecodeString(543, 10244, 27);
        }
        public static string CachedText544() {
            return Cache[544] ?? DecodeString(544, 10271, 23);
        }
        public static string CachedText545() {
            return Cache[545] ?? DecodeString(545, 10294, 20);
        }
        public static string CachedText546() {
            return Cache[546] ?? DecodeString(546, 10314, 22);
        }
        public static string CachedText547() {
            return Cache[547] ?? DecodeString(547, 10336, 23);
        }
        public static string CachedText548() {
            return Cache[548] ?? DecodeString(548, 10359, 25);
        }
        public static string CachedText549() {
            return Cache[549] ?? DecodeString(549, 10384, 12);
        }
        public static string CachedText550() {
            return Cache[550] ?? DecodeString(550, 10396, 14);
        }
        public static string CachedText551() {
            return Cache[551] ?? DecodeString(551, 10410, 12);
        }
        public static string CachedText552() {
            return Cache[552] ?? DecodeString(552, 10422, 11);
        }
        public static string CachedText553() {
            return Cache[553] ?? DecodeString(553, 10433, 19);
        }
        public static string CachedText554() {
            return Cache[554] ?? DecodeString(554, 10452, 7);
        }
        public static string CachedText555() {
            return Cache[555] ?? DecodeString(555, 10459, 22);
        }
        public static string CachedText556() {
            return Cache[556] ?? DecodeString(556, 10481, 7);
        }
        public static string CachedText557() {
            return Cache[557] ?? DecodeString(557, 10488, 10);
        }
        public static string CachedText558() {
            // 10498 plus 24 ends at 10522. Entry 559 then takes 11 to 10533.
            return Cache[558] ?? DecodeString(558, 10498, 24);
        }
        public static string CachedText559() {
            return Cache[559] ?? DecodeString(559, 10522, 11);
        }
        public static string CachedText560() {
            return Cache[560] ?? DecodeString(560, 10533, 22);
        }
        public static string CachedText561() {
            return Cache[561] ?? DecodeString(561, 10555, 18);
        }
        public static string CachedText562() {
            return Cache[562] ?? DecodeString(562, 10573, 23);
        }
        public static string CachedText563() {
            return Cache[563] ?? DecodeString(563, 10596, 9);
        }
        public static string CachedText564() {
            return Cache[564] ?? DecodeString(564, 10605, 13);
        }
        public static string CachedText565() {
            return Cache[565] ?? DecodeString(565, 10618, 21);
        }
        public static string CachedText566() {
            return Cache[566] ?? DecodeString(566, 10639, 17);
        }
        public static string CachedText567() {
            return Cache[567] ?? DecodeString(567, 10656, 19);
        }
        public static string CachedText568() {
            return Cache[568] ?? DecodeString(568, 10675, 11);
        }
        public static string CachedText569() {
            return Cache[569] ?? DecodeString(569, 10686, 15);
        }
        public static string CachedText570() {
            return Cache[570] ?? DecodeString(570, 10701, 22);
        }
        public static string CachedText571() {
            return Cache[571] ?? DecodeString(571, 10723, 20);
        }
        public static string CachedText572() {
            return Cache[572] ?? DecodeString(572, 10743, 22);
        }
        public static string CachedText573() {
            return Cache[573] ?? DecodeString(573, 10765, 14);
        }
        public static string CachedText574() {
            return Cache[574] ?? DecodeString(574, 10779, 10);
        }
        public static string CachedText575() {
            // A 19-long span from 10656 ends at 10675.
            return Cache[575] ?? DecodeString(575, 10789, 14);
        }
        public static string CachedText576() {
            return Cache[576] ?? DecodeString(576, 10803, 17);
        }
        public static string CachedText577() {
            return Cache[577] ?? DecodeString(577, 10820, 12);
        }
        public static string CachedText578() {
            return Cache[578] ?? DecodeString(578, 10832, 14);
        }
        public static string CachedText579() {
            return Cache[579] ?? DecodeString(579, 10846, 20);
        }
        public static string CachedText580() {
            return Cache[580] ?? DecodeString(580, 10866, 16);
        }
        public static string CachedText581() {
            return Cache[581] ?? DecodeString(581, 10882, 13);
        }
        public static string CachedText582() {
            return Cache[582] ?? DecodeString(582, 10895, 9);
        }
        public static string CachedText583() {
            return Cache[583] ?? DecodeString(583, 10904, 14);
        }
        public static string CachedText584() {
            return Cache[584] ?? DecodeString(584, 10918, 12);
        }
        public static string CachedText585() {
            return Cache[585] ?? DecodeString(585, 10930, 11);
        }
        public static string CachedText586() {
            return Cache[586] ?? DecodeString(586, 10941, 22);
        }
        public static string CachedText587() {
            return Cache[587] ?? DecodeString(587, 10963, 15);
        }
        public static string CachedText588() {
            return Cache[588] ?? DecodeString(588, 10978, 11);
        }
        public static string CachedText589() {
            return Cache[589] ?? DecodeString(589, 10989, 15);
        }
        public static string CachedText590() {
            return Cache[590] ?? DecodeString(590, 11004, 13);
        }
        public static string CachedText591() {
            // 49 long, 11017 to 11066, followed by a 48-long entry ending at 11114. These are the
            // widest spans since entry 414.
            return Cache[591] ?? DecodeString(591, 11017, 49);
        }
        public static string CachedText592() {
            return Cache[592] ?? DecodeString(592, 11066, 48);
        }
        public static string CachedText593() {
            return Cache[593] ?? DecodeString(593, 11114, 28);
        }
        public static string CachedText594() {
            // Entries 593 through 597 sit at 28 or 29 each. From 11114 they step to 11142, 11170,
            // 11199, 11227 and 11255.
            return Cache[594] ?? DecodeString(594, 11142, 28);
        }
        public static string CachedText595() {
            return Cache[595] ?? DecodeString(595, 11170, 29);
        }
        public static string CachedText596() {
            return Cache[596] ?? DecodeString(596, 11199, 28);
        }
        public static string CachedText597() {
            return Cache[597] ?? DecodeString(597, 11227, 28);
        }
        public static string CachedText598() {
            return Cache[598] ?? DecodeString(598, 11255, 24);
        }
        public static string CachedText599() {
            return Cache[599] ?? DecodeString(599, 11279, 26);
        }
        public static string CachedText600() {
            return Cache[600] ?? DecodeString(600, 11305, 25);
        }
        public static string CachedText601() {
            return Cache[601] ?? DecodeString(601, 11330, 21);
        }
        public static string CachedText602() {
            return Cache[602] ?? DecodeString(602, 11351, 26);
        }
        public static string CachedText603() {
            return Cache[603] ?? DecodeString(603, 11377, 33);
        }
        public static string CachedText604() {
            return Cache[604] ?? DecodeString(604, 11410, 30);
        }
        public static string CachedText605() {
            // Entries 605 and 606 are both 36 long: 11440 to 11476, then 11476 to 11512.
            return Cache[605] ?? DecodeString(605, 11440, 36);
        }
        public static string CachedText606() {
            return Cache[606] ?? DecodeString(606, 11476, 36);
        }
        public static string CachedText607() {
            return Cache[607] ?? DecodeString(607, 11512, 19);
        }
        public static string CachedText608() {
            return Cache[608] ?? DecodeString(608, 11531, 7);
        }
        public static string CachedText609() {
            return Cache[609] ?? DecodeString(609, 11538, 11);
        }
        public static string CachedText610() {
            return Cache[610] ?? DecodeString(610, 11549, 12);
        }
        public static string CachedText611() {
            // 11561 plus 44 gives 11605, followed by 36 and 28 to reach 11669.
            return Cache[611] ?? DecodeString(611, 11561, 44);
        }
        public static string CachedText612() {
            return Cache[612] ?? DecodeString(612, 11605, 36);
        }
        public static string CachedText613() {
            return Cache[613] ?? DecodeString(613, 11641, 28);
        }
        public static string CachedText614() {
            return Cache[614] ?? DecodeString(614, 11669, 7);
        }
        public static string CachedText615() {
            return Cache[615] ?? DecodeString(615, 11676, 25);
        }
        public static string CachedText616() {
            return Cache[616] ?? DecodeString(616, 11701, 25);
        }
        public static string CachedText617() {
            return Cache[617] ?? DecodeString(617, 11726, 10);
        }
        public static string CachedText618() {
            return Cache[618] ?? DecodeString(618, 11736, 26);
        }
        public static string CachedText619() {
            return Cache[619] ?? DecodeString(619, 11762, 13);
        }
        public static string CachedText620() {
            return Cache[620] ?? DecodeString(620, 11775, 6);
        }
        public static string CachedText621() {
            return Cache[621] ?? DecodeString(621, 11781, 33);
        }
        public static string CachedText622() {
            return Cache[622] ?? DecodeString(622, 11814, 11);
        }
        public static string CachedText623() {
            // Entries 623 and 624 are 43 and 44 long. 11825 plus 43 is 11868, and 11868 plus 44 is
            // 11912.
            return Cache[623] ?? DecodeString(623, 11825, 43);
        }
        public static string CachedText624() {
            return Cache[624] ?? DecodeString(624, 11868, 44);
        }
        public static string CachedText625() {
            return Cache[625] ?? DecodeString(625, 11912, 21);
        }
        public static string CachedText626() {
            return Cache[626] ?? DecodeString(626, 11933, 40);
        }
        public static string CachedText627() {
            // 41 long from 11973, ending at 12014. Entry 626 before it was 40 long, from 11933.
            return Cache[627] ?? DecodeString(627, 11973, 41);
        }
        public static string CachedText628() {
            return Cache[628] ?? DecodeString(628, 12014, 15);
        }
        public static string CachedText629() {
            return Cache[629] ?? DecodeString(629, 12029, 33);
        }
        public static string CachedText630() {
            return Cache[630] ?? DecodeString(630, 12062, 39);
        }
        public static string CachedText631() {
            return Cache[631] ?? DecodeString(631, 12101, 28);
        }
        public static string CachedText632() {
            return Cache[632] ?? DecodeString(632, 12129, 23);
        }
        public static string CachedText633() {
            return Cache[633] ?? DecodeString(633, 12152, 25);
        }
        public static string CachedText634() {
            // A single-length span at 12177, between a 25-long entry ending there and a 27-long
            // one starting at 12178.
            return Cache[634] ?? DecodeString(634, 12177, 1);
        }
        public static string CachedText635() {
            return Cache[635] ?? DecodeString(635, 12178, 27);
        }
        public static string CachedText636() {
            return Cache[636] ?? DecodeString(636, 12205, 11);
        }
        public static string CachedText637() {
            return Cache[637] ?? DecodeString(637, 12216, 24);
        }
        public static string CachedText638() {
            return Cache[638] ?? DecodeString(638, 12240, 23);
        }
        public static string CachedText639() {
            return Cache[639] ?? DecodeString(639, 12263, 8);
        }
        public static string CachedText640() {
            return Cache[640] ?? DecodeString(640, 12271, 6);
        }
        public static string CachedText641() {
            // Length 4 from 12277 ends at 12281. The entries around it are between 6 and 9 long.
            return Cache[641] ?? DecodeString(641, 12277, 4);
        }
        public static string CachedText642() {
            return Cache[642] ?? DecodeString(642, 12281, 8);
        }
        public static string CachedText643() {
            return Cache[643] ?? DecodeString(643, 12289, 9);
        }
        public static string CachedText644() {
            return Cache[644] ?? DecodeString(644, 12298, 8);
        }
        public static string CachedText645() {
            return Cache[645] ?? DecodeString(645, 12306, 7);
        }
        public static string CachedText646() {
            return Cache[646] ?? DecodeString(646, 12313, 7);
        }
        public static string CachedText647() {
            return Cache[647] ?? DecodeString(647, 12320, 30);
        }
        public static string CachedText648() {
            return Cache[648] ?? DecodeString(648, 12350, 10);
        }
        public static string CachedText649() {
            return Cache[649] ?? DecodeString(649, 12360, 28);
        }
        public static string CachedText650() {
            return Cache[650] ?? DecodeString(650, 12388, 26);
        }
        public static string CachedText651() {
            return Cache[651] ?? DecodeString(651, 12414, 25);
        }
        public static string CachedText652() {
            return Cache[652] ?? DecodeString(652, 12439, 29);
        }
        public static string CachedText653() {
            // Entries 653 and 654 are 45 and 49 long. 12468 plus 45 is 12513, and 12513 plus 49 is
            // 12562.
            return Cache[653] ?? DecodeString(653, 12468, 45);
        }
        public static string CachedText654() {
            return Cache[654] ?? DecodeString(654, 12513, 49);
        }
        public static string CachedText655() {
            return Cache[655] ?? DecodeString(655, 12562, 22);
        }
        public static string CachedText656() {
            return Cache[656] ?? DecodeString(656, 12584, 23);
        }
        public static string CachedText657() {
            return Cache[657] ?? DecodeString(657, 12607, 7);
        }
        public static string CachedText658() {
            return Cache[658] ?? DecodeString(658, 12614, 20);
        }
        public static string CachedText659() {
            return Cache[659] ?? DecodeString(659, 12634, 19);
        }
        public static string CachedText660() {
            return Cache[660] ?? DecodeString(660, 12653, 26);
        }
        public static string CachedText661() {
            return Cache[661] ?? DecodeString(661, 12679, 21);
        }
        public static string CachedText662() {
            return Cache[662] ?? DecodeString(662, 12700, 32);
        }
        public static string CachedText663() {
            return Cache[663] ?? DecodeString(663, 12732, 31);
        }
        public static string CachedText664() {
            // From entry 662 the spans stay between 20 and 33 long for a while. For example, 12763
            // plus 30 gives 12793 here.
            return Cache[664] ?? DecodeString(664, 12763, 30);
        }
        public static string CachedText665() {
            return Cache[665] ?? DecodeString(665, 12793, 27);
        }
        public static string CachedText666() {
            return Cache[666] ?? DecodeString(666, 12820, 29);
        }
        public static string CachedText667() {
            return Cache[667] ?? DecodeString(667, 12849, 23);
        }
        public static string CachedText668() {
            return Cache[668] ?? DecodeString(668, 12872, 21);
        }
        public static string CachedText669() {
            return Cache[669] ?? DecodeString(669, 12893, 20);
        }
        public static string CachedText670() {
            return Cache[670] ?? DecodeString(670, 12913, 22);
        }
        public static string CachedText671() {
            return Cache[671] ?? DecodeString(671, 12935, 23);
        }
        public static string CachedText672() {
            return Cache[672] ?? DecodeString(672, 12958, 33);
        }
        public static string CachedText673() {
            return Cache[673] ?? DecodeString(673, 12991, 23);
        }
        public static string CachedText674() {
            return Cache[674] ?? DecodeString(674, 13014, 24);
        }
        public static string CachedText675() {
            return Cache[675] ?? DecodeString(675, 13038, 21);
        }
        public static string CachedText676() {
            return Cache[676] ?? DecodeString(676, 13059, 27);
        }
        public static string CachedText677() {
            return Cache[677] ?? DecodeString(677, 13086, 26);
        }
        public static string CachedText678() {
            return Cache[678] ?? DecodeString(678, 13112, 32);
        }
        public static string CachedText679() {
            // 41 long from 13144, ending at 13185, where a 33-long span then runs to 13218.
            return Cache[679] ?? DecodeString(679, 13144, 41);
        }
        public static string CachedText680() {
            return Cache[680] ?? DecodeString(680, 13185, 33);
        }
        public static string CachedText681() {
            return Cache[681] ?? DecodeString(681, 13218, 21);
        }
        public static string CachedText682() {
            return Cache[682] ?? DecodeString(682, 13239, 26);
        }
        public static string CachedText683() {
            return Cache[683] ?? DecodeString(683, 13265, 38);
        }
        public static string CachedText684() {
            return Cache[684] ?? DecodeString(684, 13303, 8);
        }
        public static string CachedText685() {
            return Cache[685] ?? DecodeString(685, 13311, 29);
        }
        public static string CachedText686() {
            return Cache[686] ?? DecodeString(686, 13340, 25);
        }
        public static string CachedText687() {
            // Entries 687 and 688 are 59 and 88 long. 13365 plus 59 is 13424, and 13424 plus 88 is
            // 13512, where an 8-long entry begins.
            return Cache[687] ?? DecodeString(687, 13365, 59);
        }
        public static string CachedText688() {
            return Cache[688] ?? DecodeString(688, 13424, 88);
        }
        public static string CachedText689() {
            return Cache[689] ?? DecodeString(689, 13512, 8);
        }
        public static string CachedText690() {
            // 56 long from 13520 to 13576. Entries 691 and 692 then add 45 and 52, reaching 13673.
            return Cache[690] ?? DecodeString(690, 13520, 56);
        }
        public static string CachedText691() {
            return Cache[691] ?? DecodeString(691, 13576, 45);
        }
        public static string CachedText692() {
            return Cache[692] ?? DecodeString(692, 13621, 52);
        }
        public static string CachedText693() {
            return Cache[693] ?? DecodeString(693, 13673, 15);
        }
        public static string CachedText694() {
            // 13688 plus 58 gives 13746, followed by shorter spans of 11, 12 and 7 that reach
            // 13776.
            return Cache[694] ?? DecodeString(694, 13688, 58);
        }
        public static string CachedText695() {
            return Cache[695] ?? DecodeString(695, 13746, 11);
        }
        public static string CachedText696() {
            return Cache[696] ?? DecodeString(696, 13757, 12);
        }
        public static string CachedText697() {
            return Cache[697] ?? DecodeString(697, 13769, 7);
        }
        public static string CachedText698() {
            // A 76-long span, 13776 to 13852. Entry 699 adds 48 to reach 13900.
            return Cache[698] ?? DecodeString(698, 13776, 76);
        }
        public static string CachedText699() {
            return Cache[699] ?? DecodeString(699, 13852, 48);
        }
        public static string CachedText700() {
            // Only 4 long, from 13900 to 13904, between two much wider neighbours.
            return Cache[700] ?? DecodeString(700, 13900, 4);
        }
        public static string CachedText701() {
            return Cache[701] ?? DecodeString(701, 13904, 31);
        }
        public static string CachedText702() {
            return Cache[702] ?? DecodeString(702, 13935, 15);
        }
        public static string CachedText703() {
            // 89 long from 13950 to 14039, the widest span in this class after the 117-long pair.
            return Cache[703] ?? DecodeString(703, 13950, 89);
        }
        public static string CachedText704() {
            // 62 long, ending at 14101. Entries 705 and 706 then add 37 and 33, reaching 14171.
            return Cache[704] ?? DecodeString(704, 14039, 62);
        }
        public static string CachedText705() {
            return Cache[705] ?? DecodeString(705, 14101, 37);
        }
        public static string CachedText706() {
            return Cache[706] ?? DecodeString(706, 14138, 33);
        }
        public static string CachedText707() {
            // The last entry in this class: 14171 plus 36 ends the chain at 14207. It is also the
            // highest Cache index read here, so Cache must hold at least 708 slots for this call
            // to index safely.
            return Cache[707] ?? DecodeString(707, 14171, 36);
        }
    }
}
