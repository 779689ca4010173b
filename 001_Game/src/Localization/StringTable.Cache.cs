/*
 * The getters that callers name and that StringTable.cs and StringTable.GetString.cs lack, in the same form,
 * numbered on from 3418 with offsets continuing from 71813 where entry 3417 ends. Cache holds one slot per
 * number. The packed data is not part of the project, so DecodeString decodes nothing: it keeps the stable
 * token "S" + number in the slot, so that what one place writes under a hidden key another reads back.
 */
namespace Localization {
    internal partial class StringTable {
        private static readonly string[] Cache = new string[4643];

        private static string DecodeString(int index, int offset, int length) {
            return Cache[index] = "S" + index;
        }

        public static string AbandonPetFormat() {
            return Cache[3418] ?? DecodeString(3418, 71813, 8);
        }
        public static string ActivityAwardButton() {
            return Cache[3419] ?? DecodeString(3419, 71821, 8);
        }
        public static string ActivityAwardButtonLabel() {
            return Cache[3420] ?? DecodeString(3420, 71829, 8);
        }
        public static string ActivityCountLabel() {
            return Cache[3421] ?? DecodeString(3421, 71837, 8);
        }
        public static string ActivityLevelLabel() {
            return Cache[3422] ?? DecodeString(3422, 71845, 8);
        }
        public static string ActivityNameLabel() {
            return Cache[3423] ?? DecodeString(3423, 71853, 8);
        }
        public static string AddFriendConfirmKey() {
            return Cache[3424] ?? DecodeString(3424, 71861, 8);
        }
        public static string AddFriendTitleKey() {
            return Cache[3425] ?? DecodeString(3425, 71869, 8);
        }
        public static string AdvancedTipKey() {
            return Cache[3426] ?? DecodeString(3426, 71877, 8);
        }
        public static string ApplyListTitle() {
            return Cache[3427] ?? DecodeString(3427, 71885, 8);
        }
        public static string AreaUnlockFormat() {
            return Cache[3428] ?? DecodeString(3428, 71893, 8);
        }
        public static string AttackLabelKey() {
            return Cache[3429] ?? DecodeString(3429, 71901, 8);
        }
        public static string AttrCategoryKey() {
            return Cache[3430] ?? DecodeString(3430, 71909, 8);
        }
        public static string AttrFormat() {
            return Cache[3431] ?? DecodeString(3431, 71917, 8);
        }
        public static string AttrLineFormat() {
            return Cache[3432] ?? DecodeString(3432, 71925, 8);
        }
        public static string AttrNameKeyPrefix() {
            return Cache[3433] ?? DecodeString(3433, 71933, 8);
        }
        public static string AttrPairFormat() {
            return Cache[3434] ?? DecodeString(3434, 71941, 8);
        }
        public static string AttributeItemName() {
            return Cache[3435] ?? DecodeString(3435, 71949, 8);
        }
        public static string AuctionSellFileName() {
            return Cache[3436] ?? DecodeString(3436, 71957, 8);
        }
        public static string AuctionSellNumText() {
            return Cache[3437] ?? DecodeString(3437, 71965, 8);
        }
        public static string BeginTradeKey() {
            return Cache[3438] ?? DecodeString(3438, 71973, 8);
        }
        public static string BonusCaptionFormat() {
            return Cache[3439] ?? DecodeString(3439, 71981, 8);
        }
        public static string CachedString2091() {
            return Cache[3440] ?? DecodeString(3440, 71989, 8);
        }
        public static string CachedString2092() {
            return Cache[3441] ?? DecodeString(3441, 71997, 8);
        }
        public static string CachedString2093() {
            return Cache[3442] ?? DecodeString(3442, 72005, 8);
        }
        public static string CachedString2094() {
            return Cache[3443] ?? DecodeString(3443, 72013, 8);
        }
        public static string CachedString2095() {
            return Cache[3444] ?? DecodeString(3444, 72021, 8);
        }
        public static string CachedString2096() {
            return Cache[3445] ?? DecodeString(3445, 72029, 8);
        }
        public static string CachedString2097() {
            return Cache[3446] ?? DecodeString(3446, 72037, 8);
        }
        public static string CachedString2098() {
            return Cache[3447] ?? DecodeString(3447, 72045, 8);
        }
        public static string CachedString2099() {
            return Cache[3448] ?? DecodeString(3448, 72053, 8);
        }
        public static string CachedString2100() {
            return Cache[3449] ?? DecodeString(3449, 72061, 8);
        }
        public static string CachedString2101() {
            return Cache[3450] ?? DecodeString(3450, 72069, 8);
        }
        public static string CachedString2102() {
            return Cache[3451] ?? DecodeString(3451, 72077, 8);
        }
        public static string CachedString2103() {
            return Cache[3452] ?? DecodeString(3452, 72085, 8);
        }
        public static string CachedString2104() {
            return Cache[3453] ?? DecodeString(3453, 72093, 8);
        }
        public static string CachedString2105() {
            return Cache[3454] ?? DecodeString(3454, 72101, 8);
        }
        public static string CachedString2106() {
            return Cache[3455] ?? DecodeString(3455, 72109, 8);
        }
        public static string CachedString2107() {
            return Cache[3456] ?? DecodeString(3456, 72117, 8);
        }
        public static string CachedString2108() {
            return Cache[3457] ?? DecodeString(3457, 72125, 8);
        }
        public static string CachedString2109() {
            return Cache[3458] ?? DecodeString(3458, 72133, 8);
        }
        public static string CachedString2110() {
            return Cache[3459] ?? DecodeString(3459, 72141, 8);
        }
        public static string CachedString2111() {
            return Cache[3460] ?? DecodeString(3460, 72149, 8);
        }
        public static string CachedString2112() {
            return Cache[3461] ?? DecodeString(3461, 72157, 8);
        }
        public static string CachedString2113() {
            return Cache[3462] ?? DecodeString(3462, 72165, 8);
        }
        public static string CachedString2114() {
            return Cache[3463] ?? DecodeString(3463, 72173, 8);
        }
        public static string CachedString2115() {
            return Cache[3464] ?? DecodeString(3464, 72181, 8);
        }
        public static string CachedString2116() {
            return Cache[3465] ?? DecodeString(3465, 72189, 8);
        }
        public static string CachedString2117() {
            return Cache[3466] ?? DecodeString(3466, 72197, 8);
        }
        public static string CachedString2118() {
            return Cache[3467] ?? DecodeString(3467, 72205, 8);
        }
        public static string CachedString2119() {
            return Cache[3468] ?? DecodeString(3468, 72213, 8);
        }
        public static string CachedString2120() {
            return Cache[3469] ?? DecodeString(3469, 72221, 8);
        }
        public static string CachedString2121() {
            return Cache[3470] ?? DecodeString(3470, 72229, 8);
        }
        public static string CachedString2122() {
            return Cache[3471] ?? DecodeString(3471, 72237, 8);
        }
        public static string CachedString2123() {
            return Cache[3472] ?? DecodeString(3472, 72245, 8);
        }
        public static string CachedString2124() {
            return Cache[3473] ?? DecodeString(3473, 72253, 8);
        }
        public static string CachedString2125() {
            return Cache[3474] ?? DecodeString(3474, 72261, 8);
        }
        public static string CachedString2126() {
            return Cache[3475] ?? DecodeString(3475, 72269, 8);
        }
        public static string CachedString2127() {
            return Cache[3476] ?? DecodeString(3476, 72277, 8);
        }
        public static string CachedString2128() {
            return Cache[3477] ?? DecodeString(3477, 72285, 8);
        }
        public static string CachedString2129() {
            return Cache[3478] ?? DecodeString(3478, 72293, 8);
        }
        public static string CachedString2130() {
            return Cache[3479] ?? DecodeString(3479, 72301, 8);
        }
        public static string CachedString2131() {
            return Cache[3480] ?? DecodeString(3480, 72309, 8);
        }
        public static string CachedString2132() {
            return Cache[3481] ?? DecodeString(3481, 72317, 8);
        }
        public static string CachedString2133() {
            return Cache[3482] ?? DecodeString(3482, 72325, 8);
        }
        public static string CachedString2134() {
            return Cache[3483] ?? DecodeString(3483, 72333, 8);
        }
        public static string CachedString2135() {
            return Cache[3484] ?? DecodeString(3484, 72341, 8);
        }
        public static string CachedString2136() {
            return Cache[3485] ?? DecodeString(3485, 72349, 8);
        }
        public static string CachedString2137() {
            return Cache[3486] ?? DecodeString(3486, 72357, 8);
        }
        public static string CachedString2138() {
            return Cache[3487] ?? DecodeString(3487, 72365, 8);
        }
        public static string CachedString2139() {
            return Cache[3488] ?? DecodeString(3488, 72373, 8);
        }
        public static string CachedString2140() {
            return Cache[3489] ?? DecodeString(3489, 72381, 8);
        }
        public static string CachedString2141() {
            return Cache[3490] ?? DecodeString(3490, 72389, 8);
        }
        public static string CachedString2142() {
            return Cache[3491] ?? DecodeString(3491, 72397, 8);
        }
        public static string CachedString2151() {
            return Cache[3492] ?? DecodeString(3492, 72405, 8);
        }
        public static string CachedString2152() {
            return Cache[3493] ?? DecodeString(3493, 72413, 8);
        }
        public static string CachedString2153() {
            return Cache[3494] ?? DecodeString(3494, 72421, 8);
        }
        public static string CachedString2154() {
            return Cache[3495] ?? DecodeString(3495, 72429, 8);
        }
        public static string CachedString2155() {
            return Cache[3496] ?? DecodeString(3496, 72437, 8);
        }
        public static string CachedString2156() {
            return Cache[3497] ?? DecodeString(3497, 72445, 8);
        }
        public static string CachedString2157() {
            return Cache[3498] ?? DecodeString(3498, 72453, 8);
        }
        public static string CachedString2158() {
            return Cache[3499] ?? DecodeString(3499, 72461, 8);
        }
        public static string CachedString2159() {
            return Cache[3500] ?? DecodeString(3500, 72469, 8);
        }
        public static string CachedString2160() {
            return Cache[3501] ?? DecodeString(3501, 72477, 8);
        }
        public static string CachedString2161() {
            return Cache[3502] ?? DecodeString(3502, 72485, 8);
        }
        public static string CachedString2162() {
            return Cache[3503] ?? DecodeString(3503, 72493, 8);
        }
        public static string CachedString2163() {
            return Cache[3504] ?? DecodeString(3504, 72501, 8);
        }
        public static string CachedString2164() {
            return Cache[3505] ?? DecodeString(3505, 72509, 8);
        }
        public static string CachedString2165() {
            return Cache[3506] ?? DecodeString(3506, 72517, 8);
        }
        public static string CachedString2166() {
            return Cache[3507] ?? DecodeString(3507, 72525, 8);
        }
        public static string CachedString2167() {
            return Cache[3508] ?? DecodeString(3508, 72533, 8);
        }
        public static string CachedString2168() {
            return Cache[3509] ?? DecodeString(3509, 72541, 8);
        }
        public static string CachedString2169() {
            return Cache[3510] ?? DecodeString(3510, 72549, 8);
        }
        public static string CachedString2170() {
            return Cache[3511] ?? DecodeString(3511, 72557, 8);
        }
        public static string CachedString2171() {
            return Cache[3512] ?? DecodeString(3512, 72565, 8);
        }
        public static string CachedString2172() {
            return Cache[3513] ?? DecodeString(3513, 72573, 8);
        }
        public static string CachedString2173() {
            return Cache[3514] ?? DecodeString(3514, 72581, 8);
        }
        public static string CachedString2174() {
            return Cache[3515] ?? DecodeString(3515, 72589, 8);
        }
        public static string CachedString2175() {
            return Cache[3516] ?? DecodeString(3516, 72597, 8);
        }
        public static string CachedString2176() {
            return Cache[3517] ?? DecodeString(3517, 72605, 8);
        }
        public static string CachedString2177() {
            return Cache[3518] ?? DecodeString(3518, 72613, 8);
        }
        public static string CachedString2178() {
            return Cache[3519] ?? DecodeString(3519, 72621, 8);
        }
        public static string CachedString2179() {
            return Cache[3520] ?? DecodeString(3520, 72629, 8);
        }
        public static string CachedString2180() {
            return Cache[3521] ?? DecodeString(3521, 72637, 8);
        }
        public static string CachedString2181() {
            return Cache[3522] ?? DecodeString(3522, 72645, 8);
        }
        public static string CachedString2182() {
            return Cache[3523] ?? DecodeString(3523, 72653, 8);
        }
        public static string CachedString2183() {
            return Cache[3524] ?? DecodeString(3524, 72661, 8);
        }
        public static string CachedString2184() {
            return Cache[3525] ?? DecodeString(3525, 72669, 8);
        }
        public static string CachedString2185() {
            return Cache[3526] ?? DecodeString(3526, 72677, 8);
        }
        public static string CachedString2186() {
            return Cache[3527] ?? DecodeString(3527, 72685, 8);
        }
        public static string CachedString2187() {
            return Cache[3528] ?? DecodeString(3528, 72693, 8);
        }
        public static string CachedString2188() {
            return Cache[3529] ?? DecodeString(3529, 72701, 8);
        }
        public static string CachedString2189() {
            return Cache[3530] ?? DecodeString(3530, 72709, 8);
        }
        public static string CachedString2191() {
            return Cache[3531] ?? DecodeString(3531, 72717, 8);
        }
        public static string CachedString2192() {
            return Cache[3532] ?? DecodeString(3532, 72725, 8);
        }
        public static string CachedString2193() {
            return Cache[3533] ?? DecodeString(3533, 72733, 8);
        }
        public static string CachedString2198() {
            return Cache[3534] ?? DecodeString(3534, 72741, 8);
        }
        public static string CachedString2199() {
            return Cache[3535] ?? DecodeString(3535, 72749, 8);
        }
        public static string CachedString2203() {
            return Cache[3536] ?? DecodeString(3536, 72757, 8);
        }
        public static string CachedString2205() {
            return Cache[3537] ?? DecodeString(3537, 72765, 8);
        }
        public static string CachedString2215() {
            return Cache[3538] ?? DecodeString(3538, 72773, 8);
        }
        public static string CachedString2219() {
            return Cache[3539] ?? DecodeString(3539, 72781, 8);
        }
        public static string CachedString2223() {
            return Cache[3540] ?? DecodeString(3540, 72789, 8);
        }
        public static string CachedString2224() {
            return Cache[3541] ?? DecodeString(3541, 72797, 8);
        }
        public static string CachedString2234() {
            return Cache[3542] ?? DecodeString(3542, 72805, 8);
        }
        public static string CachedString2235() {
            return Cache[3543] ?? DecodeString(3543, 72813, 8);
        }
        public static string CachedString2236() {
            return Cache[3544] ?? DecodeString(3544, 72821, 8);
        }
        public static string CachedString2237() {
            return Cache[3545] ?? DecodeString(3545, 72829, 8);
        }
        public static string CachedString2238() {
            return Cache[3546] ?? DecodeString(3546, 72837, 8);
        }
        public static string CachedString2239() {
            return Cache[3547] ?? DecodeString(3547, 72845, 8);
        }
        public static string CachedString2240() {
            return Cache[3548] ?? DecodeString(3548, 72853, 8);
        }
        public static string CachedString2241() {
            return Cache[3549] ?? DecodeString(3549, 72861, 8);
        }
        public static string CachedString2242() {
            return Cache[3550] ?? DecodeString(3550, 72869, 8);
        }
        public static string CachedString2243() {
            return Cache[3551] ?? DecodeString(3551, 72877, 8);
        }
        public static string CachedString2244() {
            return Cache[3552] ?? DecodeString(3552, 72885, 8);
        }
        public static string CachedString2245() {
            return Cache[3553] ?? DecodeString(3553, 72893, 8);
        }
        public static string CachedString2246() {
            return Cache[3554] ?? DecodeString(3554, 72901, 8);
        }
        public static string CachedString2247() {
            return Cache[3555] ?? DecodeString(3555, 72909, 8);
        }
        public static string CachedString2248() {
            return Cache[3556] ?? DecodeString(3556, 72917, 8);
        }
        public static string CachedString2252() {
            return Cache[3557] ?? DecodeString(3557, 72925, 8);
        }
        public static string CachedString2253() {
            return Cache[3558] ?? DecodeString(3558, 72933, 8);
        }
        public static string CachedString2254() {
            return Cache[3559] ?? DecodeString(3559, 72941, 8);
        }
        public static string CachedString2255() {
            return Cache[3560] ?? DecodeString(3560, 72949, 8);
        }
        public static string CachedString2256() {
            return Cache[3561] ?? DecodeString(3561, 72957, 8);
        }
        public static string CachedString2300() {
            return Cache[3562] ?? DecodeString(3562, 72965, 8);
        }
        public static string CachedString2307() {
            return Cache[3563] ?? DecodeString(3563, 72973, 8);
        }
        public static string CachedString2308() {
            return Cache[3564] ?? DecodeString(3564, 72981, 8);
        }
        public static string CachedString2309() {
            return Cache[3565] ?? DecodeString(3565, 72989, 8);
        }
        public static string CachedString2325() {
            return Cache[3566] ?? DecodeString(3566, 72997, 8);
        }
        public static string CachedString2326() {
            return Cache[3567] ?? DecodeString(3567, 73005, 8);
        }
        public static string CachedString2327() {
            return Cache[3568] ?? DecodeString(3568, 73013, 8);
        }
        public static string CachedString2333() {
            return Cache[3569] ?? DecodeString(3569, 73021, 8);
        }
        public static string CachedString2334() {
            return Cache[3570] ?? DecodeString(3570, 73029, 8);
        }
        public static string CachedString2335() {
            return Cache[3571] ?? DecodeString(3571, 73037, 8);
        }
        public static string CachedString2336() {
            return Cache[3572] ?? DecodeString(3572, 73045, 8);
        }
        public static string CachedString2337() {
            return Cache[3573] ?? DecodeString(3573, 73053, 8);
        }
        public static string CachedString2338() {
            return Cache[3574] ?? DecodeString(3574, 73061, 8);
        }
        public static string CachedString2352() {
            return Cache[3575] ?? DecodeString(3575, 73069, 8);
        }
        public static string CachedString2358() {
            return Cache[3576] ?? DecodeString(3576, 73077, 8);
        }
        public static string CachedString2359() {
            return Cache[3577] ?? DecodeString(3577, 73085, 8);
        }
        public static string CachedString2360() {
            return Cache[3578] ?? DecodeString(3578, 73093, 8);
        }
        public static string CachedString2361() {
            return Cache[3579] ?? DecodeString(3579, 73101, 8);
        }
        public static string CachedString2362() {
            return Cache[3580] ?? DecodeString(3580, 73109, 8);
        }
        public static string CachedString2363() {
            return Cache[3581] ?? DecodeString(3581, 73117, 8);
        }
        public static string CachedString2364() {
            return Cache[3582] ?? DecodeString(3582, 73125, 8);
        }
        public static string CachedString2365() {
            return Cache[3583] ?? DecodeString(3583, 73133, 8);
        }
        public static string CachedString2366() {
            return Cache[3584] ?? DecodeString(3584, 73141, 8);
        }
        public static string CachedString2367() {
            return Cache[3585] ?? DecodeString(3585, 73149, 8);
        }
        public static string CachedString2368() {
            return Cache[3586] ?? DecodeString(3586, 73157, 8);
        }
        public static string CachedString2377() {
            return Cache[3587] ?? DecodeString(3587, 73165, 8);
        }
        public static string CachedString2389() {
            return Cache[3588] ?? DecodeString(3588, 73173, 8);
        }
        public static string CachedString2392() {
            return Cache[3589] ?? DecodeString(3589, 73181, 8);
        }
        public static string CachedString2412() {
            return Cache[3590] ?? DecodeString(3590, 73189, 8);
        }
        public static string CachedString2413() {
            return Cache[3591] ?? DecodeString(3591, 73197, 8);
        }
        public static string CachedString2414() {
            return Cache[3592] ?? DecodeString(3592, 73205, 8);
        }
        public static string CachedString2415() {
            return Cache[3593] ?? DecodeString(3593, 73213, 8);
        }
        public static string CachedString2416() {
            return Cache[3594] ?? DecodeString(3594, 73221, 8);
        }
        public static string CachedString2417() {
            return Cache[3595] ?? DecodeString(3595, 73229, 8);
        }
        public static string CachedString2433() {
            return Cache[3596] ?? DecodeString(3596, 73237, 8);
        }
        public static string CachedString2434() {
            return Cache[3597] ?? DecodeString(3597, 73245, 8);
        }
        public static string CachedString2435() {
            return Cache[3598] ?? DecodeString(3598, 73253, 8);
        }
        public static string CachedString2436() {
            return Cache[3599] ?? DecodeString(3599, 73261, 8);
        }
        public static string CachedString2438() {
            return Cache[3600] ?? DecodeString(3600, 73269, 8);
        }
        public static string CachedString2439() {
            return Cache[3601] ?? DecodeString(3601, 73277, 8);
        }
        public static string CachedString2440() {
            return Cache[3602] ?? DecodeString(3602, 73285, 8);
        }
        public static string CachedString2441() {
            return Cache[3603] ?? DecodeString(3603, 73293, 8);
        }
        public static string CachedString2442() {
            return Cache[3604] ?? DecodeString(3604, 73301, 8);
        }
        public static string CachedString2443() {
            return Cache[3605] ?? DecodeString(3605, 73309, 8);
        }
        public static string CachedString2445() {
            return Cache[3606] ?? DecodeString(3606, 73317, 8);
        }
        public static string CachedString2446() {
            return Cache[3607] ?? DecodeString(3607, 73325, 8);
        }
        public static string CachedString2447() {
            return Cache[3608] ?? DecodeString(3608, 73333, 8);
        }
        public static string CachedString2450() {
            return Cache[3609] ?? DecodeString(3609, 73341, 8);
        }
        public static string CachedString2451() {
            return Cache[3610] ?? DecodeString(3610, 73349, 8);
        }
        public static string CachedString2452() {
            return Cache[3611] ?? DecodeString(3611, 73357, 8);
        }
        public static string CachedString2453() {
            return Cache[3612] ?? DecodeString(3612, 73365, 8);
        }
        public static string CachedString2454() {
            return Cache[3613] ?? DecodeString(3613, 73373, 8);
        }
        public static string CachedString2455() {
            return Cache[3614] ?? DecodeString(3614, 73381, 8);
        }
        public static string CachedString2456() {
            return Cache[3615] ?? DecodeString(3615, 73389, 8);
        }
        public static string CachedString2457() {
            return Cache[3616] ?? DecodeString(3616, 73397, 8);
        }
        public static string CachedString2458() {
            return Cache[3617] ?? DecodeString(3617, 73405, 8);
        }
        public static string CachedString2459() {
            return Cache[3618] ?? DecodeString(3618, 73413, 8);
        }
        public static string CachedString2460() {
            return Cache[3619] ?? DecodeString(3619, 73421, 8);
        }
        public static string CachedString2461() {
            return Cache[3620] ?? DecodeString(3620, 73429, 8);
        }
        public static string CachedString2462() {
            return Cache[3621] ?? DecodeString(3621, 73437, 8);
        }
        public static string CachedString2463() {
            return Cache[3622] ?? DecodeString(3622, 73445, 8);
        }
        public static string CachedString2464() {
            return Cache[3623] ?? DecodeString(3623, 73453, 8);
        }
        public static string CachedString2465() {
            return Cache[3624] ?? DecodeString(3624, 73461, 8);
        }
        public static string CachedString2466() {
            return Cache[3625] ?? DecodeString(3625, 73469, 8);
        }
        public static string CachedString2467() {
            return Cache[3626] ?? DecodeString(3626, 73477, 8);
        }
        public static string CachedString2484() {
            return Cache[3627] ?? DecodeString(3627, 73485, 8);
        }
        public static string CachedString2486() {
            return Cache[3628] ?? DecodeString(3628, 73493, 8);
        }
        public static string CachedString2492() {
            return Cache[3629] ?? DecodeString(3629, 73501, 8);
        }
        public static string CachedString2493() {
            return Cache[3630] ?? DecodeString(3630, 73509, 8);
        }
        public static string CachedString2494() {
            return Cache[3631] ?? DecodeString(3631, 73517, 8);
        }
        public static string CachedString2497() {
            return Cache[3632] ?? DecodeString(3632, 73525, 8);
        }
        public static string CachedString2500() {
            return Cache[3633] ?? DecodeString(3633, 73533, 8);
        }
        public static string CachedString2501() {
            return Cache[3634] ?? DecodeString(3634, 73541, 8);
        }
        public static string CachedString2502() {
            return Cache[3635] ?? DecodeString(3635, 73549, 8);
        }
        public static string CachedString2503() {
            return Cache[3636] ?? DecodeString(3636, 73557, 8);
        }
        public static string CachedString2504() {
            return Cache[3637] ?? DecodeString(3637, 73565, 8);
        }
        public static string CachedString2521() {
            return Cache[3638] ?? DecodeString(3638, 73573, 8);
        }
        public static string CachedString2522() {
            return Cache[3639] ?? DecodeString(3639, 73581, 8);
        }
        public static string CachedString2523() {
            return Cache[3640] ?? DecodeString(3640, 73589, 8);
        }
        public static string CachedString2524() {
            return Cache[3641] ?? DecodeString(3641, 73597, 8);
        }
        public static string CachedString2526() {
            return Cache[3642] ?? DecodeString(3642, 73605, 8);
        }
        public static string CachedString2528() {
            return Cache[3643] ?? DecodeString(3643, 73613, 8);
        }
        public static string CachedString2529() {
            return Cache[3644] ?? DecodeString(3644, 73621, 8);
        }
        public static string CachedString2538() {
            return Cache[3645] ?? DecodeString(3645, 73629, 8);
        }
        public static string CachedString2566() {
            return Cache[3646] ?? DecodeString(3646, 73637, 8);
        }
        public static string CachedString2567() {
            return Cache[3647] ?? DecodeString(3647, 73645, 8);
        }
        public static string CachedString2568() {
            return Cache[3648] ?? DecodeString(3648, 73653, 8);
        }
        public static string CachedString2569() {
            return Cache[3649] ?? DecodeString(3649, 73661, 8);
        }
        public static string CachedString2570() {
            return Cache[3650] ?? DecodeString(3650, 73669, 8);
        }
        public static string CachedString2571() {
            return Cache[3651] ?? DecodeString(3651, 73677, 8);
        }
        public static string CachedString2572() {
            return Cache[3652] ?? DecodeString(3652, 73685, 8);
        }
        public static string CachedString2573() {
            return Cache[3653] ?? DecodeString(3653, 73693, 8);
        }
        public static string CachedString2579() {
            return Cache[3654] ?? DecodeString(3654, 73701, 8);
        }
        public static string CachedString2602() {
            return Cache[3655] ?? DecodeString(3655, 73709, 8);
        }
        public static string CachedString2603() {
            return Cache[3656] ?? DecodeString(3656, 73717, 8);
        }
        public static string CachedString2604() {
            return Cache[3657] ?? DecodeString(3657, 73725, 8);
        }
        public static string CachedString2605() {
            return Cache[3658] ?? DecodeString(3658, 73733, 8);
        }
        public static string CachedString2624() {
            return Cache[3659] ?? DecodeString(3659, 73741, 8);
        }
        public static string CachedString2625() {
            return Cache[3660] ?? DecodeString(3660, 73749, 8);
        }
        public static string CachedString2626() {
            return Cache[3661] ?? DecodeString(3661, 73757, 8);
        }
        public static string CachedString2627() {
            return Cache[3662] ?? DecodeString(3662, 73765, 8);
        }
        public static string CachedString2628() {
            return Cache[3663] ?? DecodeString(3663, 73773, 8);
        }
        public static string CachedString2629() {
            return Cache[3664] ?? DecodeString(3664, 73781, 8);
        }
        public static string CachedString2630() {
            return Cache[3665] ?? DecodeString(3665, 73789, 8);
        }
        public static string CachedString2633() {
            return Cache[3666] ?? DecodeString(3666, 73797, 8);
        }
        public static string CachedString2634() {
            return Cache[3667] ?? DecodeString(3667, 73805, 8);
        }
        public static string CachedString2635() {
            return Cache[3668] ?? DecodeString(3668, 73813, 8);
        }
        public static string CachedString2636() {
            return Cache[3669] ?? DecodeString(3669, 73821, 8);
        }
        public static string CachedString2637() {
            return Cache[3670] ?? DecodeString(3670, 73829, 8);
        }
        public static string CachedString2638() {
            return Cache[3671] ?? DecodeString(3671, 73837, 8);
        }
        public static string CachedString2639() {
            return Cache[3672] ?? DecodeString(3672, 73845, 8);
        }
        public static string CachedString2640() {
            return Cache[3673] ?? DecodeString(3673, 73853, 8);
        }
        public static string CachedString2641() {
            return Cache[3674] ?? DecodeString(3674, 73861, 8);
        }
        public static string CachedString2642() {
            return Cache[3675] ?? DecodeString(3675, 73869, 8);
        }
        public static string CachedString2643() {
            return Cache[3676] ?? DecodeString(3676, 73877, 8);
        }
        public static string CachedString2644() {
            return Cache[3677] ?? DecodeString(3677, 73885, 8);
        }
        public static string CachedString2645() {
            return Cache[3678] ?? DecodeString(3678, 73893, 8);
        }
        public static string CachedString2646() {
            return Cache[3679] ?? DecodeString(3679, 73901, 8);
        }
        public static string CachedString2647() {
            return Cache[3680] ?? DecodeString(3680, 73909, 8);
        }
        public static string CachedString2648() {
            return Cache[3681] ?? DecodeString(3681, 73917, 8);
        }
        public static string CachedString2705() {
            return Cache[3682] ?? DecodeString(3682, 73925, 8);
        }
        public static string CachedString2717() {
            return Cache[3683] ?? DecodeString(3683, 73933, 8);
        }
        public static string CachedString2718() {
            return Cache[3684] ?? DecodeString(3684, 73941, 8);
        }
        public static string CachedString2719() {
            return Cache[3685] ?? DecodeString(3685, 73949, 8);
        }
        public static string CachedString2720() {
            return Cache[3686] ?? DecodeString(3686, 73957, 8);
        }
        public static string CachedString2721() {
            return Cache[3687] ?? DecodeString(3687, 73965, 8);
        }
        public static string CachedString2722() {
            return Cache[3688] ?? DecodeString(3688, 73973, 8);
        }
        public static string CachedString2723() {
            return Cache[3689] ?? DecodeString(3689, 73981, 8);
        }
        public static string CachedString2724() {
            return Cache[3690] ?? DecodeString(3690, 73989, 8);
        }
        public static string CachedString2725() {
            return Cache[3691] ?? DecodeString(3691, 73997, 8);
        }
        public static string CachedString2726() {
            return Cache[3692] ?? DecodeString(3692, 74005, 8);
        }
        public static string CachedString2755() {
            return Cache[3693] ?? DecodeString(3693, 74013, 8);
        }
        public static string CachedString2756() {
            return Cache[3694] ?? DecodeString(3694, 74021, 8);
        }
        public static string CachedString2757() {
            return Cache[3695] ?? DecodeString(3695, 74029, 8);
        }
        public static string CachedString2758() {
            return Cache[3696] ?? DecodeString(3696, 74037, 8);
        }
        public static string CachedString2759() {
            return Cache[3697] ?? DecodeString(3697, 74045, 8);
        }
        public static string CachedString2760() {
            return Cache[3698] ?? DecodeString(3698, 74053, 8);
        }
        public static string CachedString2761() {
            return Cache[3699] ?? DecodeString(3699, 74061, 8);
        }
        public static string CachedString2762() {
            return Cache[3700] ?? DecodeString(3700, 74069, 8);
        }
        public static string CachedString2763() {
            return Cache[3701] ?? DecodeString(3701, 74077, 8);
        }
        public static string CachedString2764() {
            return Cache[3702] ?? DecodeString(3702, 74085, 8);
        }
        public static string CachedString2765() {
            return Cache[3703] ?? DecodeString(3703, 74093, 8);
        }
        public static string CachedString2776() {
            return Cache[3704] ?? DecodeString(3704, 74101, 8);
        }
        public static string CachedString2777() {
            return Cache[3705] ?? DecodeString(3705, 74109, 8);
        }
        public static string CachedString2778() {
            return Cache[3706] ?? DecodeString(3706, 74117, 8);
        }
        public static string CachedString2779() {
            return Cache[3707] ?? DecodeString(3707, 74125, 8);
        }
        public static string CachedString2780() {
            return Cache[3708] ?? DecodeString(3708, 74133, 8);
        }
        public static string CachedString2781() {
            return Cache[3709] ?? DecodeString(3709, 74141, 8);
        }
        public static string CachedString2782() {
            return Cache[3710] ?? DecodeString(3710, 74149, 8);
        }
        public static string CachedString2783() {
            return Cache[3711] ?? DecodeString(3711, 74157, 8);
        }
        public static string CachedString2784() {
            return Cache[3712] ?? DecodeString(3712, 74165, 8);
        }
        public static string CachedString2785() {
            return Cache[3713] ?? DecodeString(3713, 74173, 8);
        }
        public static string CachedString2786() {
            return Cache[3714] ?? DecodeString(3714, 74181, 8);
        }
        public static string CachedString2787() {
            return Cache[3715] ?? DecodeString(3715, 74189, 8);
        }
        public static string CachedString2788() {
            return Cache[3716] ?? DecodeString(3716, 74197, 8);
        }
        public static string CachedString2789() {
            return Cache[3717] ?? DecodeString(3717, 74205, 8);
        }
        public static string CachedString2790() {
            return Cache[3718] ?? DecodeString(3718, 74213, 8);
        }
        public static string CachedString2791() {
            return Cache[3719] ?? DecodeString(3719, 74221, 8);
        }
        public static string CachedString2792() {
            return Cache[3720] ?? DecodeString(3720, 74229, 8);
        }
        public static string CachedString2874() {
            return Cache[3721] ?? DecodeString(3721, 74237, 8);
        }
        public static string CachedString2875() {
            return Cache[3722] ?? DecodeString(3722, 74245, 8);
        }
        public static string CachedString2876() {
            return Cache[3723] ?? DecodeString(3723, 74253, 8);
        }
        public static string CachedString2877() {
            return Cache[3724] ?? DecodeString(3724, 74261, 8);
        }
        public static string CachedString2889() {
            return Cache[3725] ?? DecodeString(3725, 74269, 8);
        }
        public static string CachedString2890() {
            return Cache[3726] ?? DecodeString(3726, 74277, 8);
        }
        public static string CachedString2891() {
            return Cache[3727] ?? DecodeString(3727, 74285, 8);
        }
        public static string CachedString2892() {
            return Cache[3728] ?? DecodeString(3728, 74293, 8);
        }
        public static string CachedString2893() {
            return Cache[3729] ?? DecodeString(3729, 74301, 8);
        }
        public static string CachedString2894() {
            return Cache[3730] ?? DecodeString(3730, 74309, 8);
        }
        public static string CachedString2895() {
            return Cache[3731] ?? DecodeString(3731, 74317, 8);
        }
        public static string CachedString2896() {
            return Cache[3732] ?? DecodeString(3732, 74325, 8);
        }
        public static string CachedString2925() {
            return Cache[3733] ?? DecodeString(3733, 74333, 8);
        }
        public static string CachedString2926() {
            return Cache[3734] ?? DecodeString(3734, 74341, 8);
        }
        public static string CachedString2927() {
            return Cache[3735] ?? DecodeString(3735, 74349, 8);
        }
        public static string CachedString2928() {
            return Cache[3736] ?? DecodeString(3736, 74357, 8);
        }
        public static string CachedString2929() {
            return Cache[3737] ?? DecodeString(3737, 74365, 8);
        }
        public static string CachedString2930() {
            return Cache[3738] ?? DecodeString(3738, 74373, 8);
        }
        public static string CachedString2931() {
            return Cache[3739] ?? DecodeString(3739, 74381, 8);
        }
        public static string CachedString2941() {
            return Cache[3740] ?? DecodeString(3740, 74389, 8);
        }
        public static string CachedString2942() {
            return Cache[3741] ?? DecodeString(3741, 74397, 8);
        }
        public static string CachedString2943() {
            return Cache[3742] ?? DecodeString(3742, 74405, 8);
        }
        public static string CachedString2944() {
            return Cache[3743] ?? DecodeString(3743, 74413, 8);
        }
        public static string CachedString2945() {
            return Cache[3744] ?? DecodeString(3744, 74421, 8);
        }
        public static string CachedString2946() {
            return Cache[3745] ?? DecodeString(3745, 74429, 8);
        }
        public static string CachedString2947() {
            return Cache[3746] ?? DecodeString(3746, 74437, 8);
        }
        public static string CachedString2948() {
            return Cache[3747] ?? DecodeString(3747, 74445, 8);
        }
        public static string CachedString2949() {
            return Cache[3748] ?? DecodeString(3748, 74453, 8);
        }
        public static string CachedString2950() {
            return Cache[3749] ?? DecodeString(3749, 74461, 8);
        }
        public static string CachedString2964() {
            return Cache[3750] ?? DecodeString(3750, 74469, 8);
        }
        public static string CachedString2965() {
            return Cache[3751] ?? DecodeString(3751, 74477, 8);
        }
        public static string CachedString2966() {
            return Cache[3752] ?? DecodeString(3752, 74485, 8);
        }
        public static string CachedString2968() {
            return Cache[3753] ?? DecodeString(3753, 74493, 8);
        }
        public static string CachedString2969() {
            return Cache[3754] ?? DecodeString(3754, 74501, 8);
        }
        public static string CachedString2970() {
            return Cache[3755] ?? DecodeString(3755, 74509, 8);
        }
        public static string CachedString2971() {
            return Cache[3756] ?? DecodeString(3756, 74517, 8);
        }
        public static string CachedString2972() {
            return Cache[3757] ?? DecodeString(3757, 74525, 8);
        }
        public static string CachedString2973() {
            return Cache[3758] ?? DecodeString(3758, 74533, 8);
        }
        public static string CachedString2974() {
            return Cache[3759] ?? DecodeString(3759, 74541, 8);
        }
        public static string CachedString2975() {
            return Cache[3760] ?? DecodeString(3760, 74549, 8);
        }
        public static string CachedString2976() {
            return Cache[3761] ?? DecodeString(3761, 74557, 8);
        }
        public static string CachedString2977() {
            return Cache[3762] ?? DecodeString(3762, 74565, 8);
        }
        public static string CachedString2978() {
            return Cache[3763] ?? DecodeString(3763, 74573, 8);
        }
        public static string CachedString2979() {
            return Cache[3764] ?? DecodeString(3764, 74581, 8);
        }
        public static string CachedString2980() {
            return Cache[3765] ?? DecodeString(3765, 74589, 8);
        }
        public static string CachedString3008() {
            return Cache[3766] ?? DecodeString(3766, 74597, 8);
        }
        public static string CachedString3010() {
            return Cache[3767] ?? DecodeString(3767, 74605, 8);
        }
        public static string CachedString3011() {
            return Cache[3768] ?? DecodeString(3768, 74613, 8);
        }
        public static string CachedString3012() {
            return Cache[3769] ?? DecodeString(3769, 74621, 8);
        }
        public static string CachedString3013() {
            return Cache[3770] ?? DecodeString(3770, 74629, 8);
        }
        public static string CachedString3215() {
            return Cache[3771] ?? DecodeString(3771, 74637, 8);
        }
        public static string CachedString3217() {
            return Cache[3772] ?? DecodeString(3772, 74645, 8);
        }
        public static string CachedString3218() {
            return Cache[3773] ?? DecodeString(3773, 74653, 8);
        }
        public static string CachedString3219() {
            return Cache[3774] ?? DecodeString(3774, 74661, 8);
        }
        public static string CachedString3220() {
            return Cache[3775] ?? DecodeString(3775, 74669, 8);
        }
        public static string CachedString3221() {
            return Cache[3776] ?? DecodeString(3776, 74677, 8);
        }
        public static string CachedString3222() {
            return Cache[3777] ?? DecodeString(3777, 74685, 8);
        }
        public static string CachedString3223() {
            return Cache[3778] ?? DecodeString(3778, 74693, 8);
        }
        public static string CachedString3224() {
            return Cache[3779] ?? DecodeString(3779, 74701, 8);
        }
        public static string CachedString3240() {
            return Cache[3780] ?? DecodeString(3780, 74709, 8);
        }
        public static string CachedString3241() {
            return Cache[3781] ?? DecodeString(3781, 74717, 8);
        }
        public static string CachedString3242() {
            return Cache[3782] ?? DecodeString(3782, 74725, 8);
        }
        public static string CachedString3243() {
            return Cache[3783] ?? DecodeString(3783, 74733, 8);
        }
        public static string CachedString3244() {
            return Cache[3784] ?? DecodeString(3784, 74741, 8);
        }
        public static string CachedString3245() {
            return Cache[3785] ?? DecodeString(3785, 74749, 8);
        }
        public static string CachedString3246() {
            return Cache[3786] ?? DecodeString(3786, 74757, 8);
        }
        public static string CachedString3247() {
            return Cache[3787] ?? DecodeString(3787, 74765, 8);
        }
        public static string CachedString3248() {
            return Cache[3788] ?? DecodeString(3788, 74773, 8);
        }
        public static string CachedString3249() {
            return Cache[3789] ?? DecodeString(3789, 74781, 8);
        }
        public static string CachedString3250() {
            return Cache[3790] ?? DecodeString(3790, 74789, 8);
        }
        public static string CachedString3251() {
            return Cache[3791] ?? DecodeString(3791, 74797, 8);
        }
        public static string CachedString3286() {
            return Cache[3792] ?? DecodeString(3792, 74805, 8);
        }
        public static string CachedString3287() {
            return Cache[3793] ?? DecodeString(3793, 74813, 8);
        }
        public static string CachedString3288() {
            return Cache[3794] ?? DecodeString(3794, 74821, 8);
        }
        public static string CachedString3317() {
            return Cache[3795] ?? DecodeString(3795, 74829, 8);
        }
        public static string CachedString3318() {
            return Cache[3796] ?? DecodeString(3796, 74837, 8);
        }
        public static string CachedString3319() {
            return Cache[3797] ?? DecodeString(3797, 74845, 8);
        }
        public static string CachedString3320() {
            return Cache[3798] ?? DecodeString(3798, 74853, 8);
        }
        public static string CachedString3321() {
            return Cache[3799] ?? DecodeString(3799, 74861, 8);
        }
        public static string CachedString3322() {
            return Cache[3800] ?? DecodeString(3800, 74869, 8);
        }
        public static string CachedString3323() {
            return Cache[3801] ?? DecodeString(3801, 74877, 8);
        }
        public static string CachedString3324() {
            return Cache[3802] ?? DecodeString(3802, 74885, 8);
        }
        public static string CachedString3325() {
            return Cache[3803] ?? DecodeString(3803, 74893, 8);
        }
        public static string CachedString3326() {
            return Cache[3804] ?? DecodeString(3804, 74901, 8);
        }
        public static string CachedString3327() {
            return Cache[3805] ?? DecodeString(3805, 74909, 8);
        }
        public static string CachedString3328() {
            return Cache[3806] ?? DecodeString(3806, 74917, 8);
        }
        public static string CachedString3329() {
            return Cache[3807] ?? DecodeString(3807, 74925, 8);
        }
        public static string CachedString3330() {
            return Cache[3808] ?? DecodeString(3808, 74933, 8);
        }
        public static string CachedString3331() {
            return Cache[3809] ?? DecodeString(3809, 74941, 8);
        }
        public static string CachedString3332() {
            return Cache[3810] ?? DecodeString(3810, 74949, 8);
        }
        public static string CachedString3333() {
            return Cache[3811] ?? DecodeString(3811, 74957, 8);
        }
        public static string CachedString3334() {
            return Cache[3812] ?? DecodeString(3812, 74965, 8);
        }
        public static string CachedString3335() {
            return Cache[3813] ?? DecodeString(3813, 74973, 8);
        }
        public static string CachedString3336() {
            return Cache[3814] ?? DecodeString(3814, 74981, 8);
        }
        public static string CachedString3337() {
            return Cache[3815] ?? DecodeString(3815, 74989, 8);
        }
        public static string CachedString3338() {
            return Cache[3816] ?? DecodeString(3816, 74997, 8);
        }
        public static string CachedString3339() {
            return Cache[3817] ?? DecodeString(3817, 75005, 8);
        }
        public static string CachedString3340() {
            return Cache[3818] ?? DecodeString(3818, 75013, 8);
        }
        public static string CachedString3341() {
            return Cache[3819] ?? DecodeString(3819, 75021, 8);
        }
        public static string CachedString3342() {
            return Cache[3820] ?? DecodeString(3820, 75029, 8);
        }
        public static string CachedString3343() {
            return Cache[3821] ?? DecodeString(3821, 75037, 8);
        }
        public static string CachedString3344() {
            return Cache[3822] ?? DecodeString(3822, 75045, 8);
        }
        public static string CachedString3345() {
            return Cache[3823] ?? DecodeString(3823, 75053, 8);
        }
        public static string CachedString3346() {
            return Cache[3824] ?? DecodeString(3824, 75061, 8);
        }
        public static string CachedString3347() {
            return Cache[3825] ?? DecodeString(3825, 75069, 8);
        }
        public static string CachedString3348() {
            return Cache[3826] ?? DecodeString(3826, 75077, 8);
        }
        public static string CachedString3349() {
            return Cache[3827] ?? DecodeString(3827, 75085, 8);
        }
        public static string CachedString3350() {
            return Cache[3828] ?? DecodeString(3828, 75093, 8);
        }
        public static string CachedString3351() {
            return Cache[3829] ?? DecodeString(3829, 75101, 8);
        }
        public static string CachedString3352() {
            return Cache[3830] ?? DecodeString(3830, 75109, 8);
        }
        public static string CachedString3353() {
            return Cache[3831] ?? DecodeString(3831, 75117, 8);
        }
        public static string CachedString3354() {
            return Cache[3832] ?? DecodeString(3832, 75125, 8);
        }
        public static string CachedString3355() {
            return Cache[3833] ?? DecodeString(3833, 75133, 8);
        }
        public static string CachedString3356() {
            return Cache[3834] ?? DecodeString(3834, 75141, 8);
        }
        public static string CachedString3357() {
            return Cache[3835] ?? DecodeString(3835, 75149, 8);
        }
        public static string CachedString3358() {
            return Cache[3836] ?? DecodeString(3836, 75157, 8);
        }
        public static string CachedString3359() {
            return Cache[3837] ?? DecodeString(3837, 75165, 8);
        }
        public static string CachedString3360() {
            return Cache[3838] ?? DecodeString(3838, 75173, 8);
        }
        public static string CachedString3361() {
            return Cache[3839] ?? DecodeString(3839, 75181, 8);
        }
        public static string CachedString3362() {
            return Cache[3840] ?? DecodeString(3840, 75189, 8);
        }
        public static string CachedString3363() {
            return Cache[3841] ?? DecodeString(3841, 75197, 8);
        }
        public static string CachedString3364() {
            return Cache[3842] ?? DecodeString(3842, 75205, 8);
        }
        public static string CachedString3365() {
            return Cache[3843] ?? DecodeString(3843, 75213, 8);
        }
        public static string CachedString3366() {
            return Cache[3844] ?? DecodeString(3844, 75221, 8);
        }
        public static string CachedString3367() {
            return Cache[3845] ?? DecodeString(3845, 75229, 8);
        }
        public static string CachedString3368() {
            return Cache[3846] ?? DecodeString(3846, 75237, 8);
        }
        public static string CachedString3369() {
            return Cache[3847] ?? DecodeString(3847, 75245, 8);
        }
        public static string CachedText1773() {
            return Cache[3848] ?? DecodeString(3848, 75253, 8);
        }
        public static string CanStudyHelpKey() {
            return Cache[3849] ?? DecodeString(3849, 75261, 8);
        }
        public static string ChatFunctionFileName() {
            return Cache[3850] ?? DecodeString(3850, 75269, 8);
        }
        public static string ChooseQualityKey() {
            return Cache[3851] ?? DecodeString(3851, 75277, 8);
        }
        public static string ChooseSlotKey() {
            return Cache[3852] ?? DecodeString(3852, 75285, 8);
        }
        public static string CoinNotEnoughText() {
            return Cache[3853] ?? DecodeString(3853, 75293, 8);
        }
        public static string ColorHeadGreen() {
            return Cache[3854] ?? DecodeString(3854, 75301, 8);
        }
        public static string ColorHeadRed() {
            return Cache[3855] ?? DecodeString(3855, 75309, 8);
        }
        public static string CommonColorRed() {
            return Cache[3856] ?? DecodeString(3856, 75317, 8);
        }
        public static string CommonColorWhite() {
            return Cache[3857] ?? DecodeString(3857, 75325, 8);
        }
        public static string CompassBonusAttrId() {
            return Cache[3858] ?? DecodeString(3858, 75333, 8);
        }
        public static string CriticalLabel() {
            return Cache[3859] ?? DecodeString(3859, 75341, 8);
        }
        public static string DefenseLabelKey() {
            return Cache[3860] ?? DecodeString(3860, 75349, 8);
        }
        public static string DetailTypeMismatchTextKey() {
            return Cache[3861] ?? DecodeString(3861, 75357, 8);
        }
        public static string DetectionIntensityAttrId() {
            return Cache[3862] ?? DecodeString(3862, 75365, 8);
        }
        public static string DetectionIntensityKey() {
            return Cache[3863] ?? DecodeString(3863, 75373, 8);
        }
        public static string DetectionIntensityRemarkKey() {
            return Cache[3864] ?? DecodeString(3864, 75381, 8);
        }
        public static string DlgBattleHelperFileName() {
            return Cache[3865] ?? DecodeString(3865, 75389, 8);
        }
        public static string DlgBuyBackFileName() {
            return Cache[3866] ?? DecodeString(3866, 75397, 8);
        }
        public static string DlgFileName() {
            return Cache[3867] ?? DecodeString(3867, 75405, 8);
        }
        public static string DlgGuide3FileName() {
            return Cache[3868] ?? DecodeString(3868, 75413, 8);
        }
        public static string DlgRichMultiFile() {
            return Cache[3869] ?? DecodeString(3869, 75421, 8);
        }
        public static string DlgRichRecordFile() {
            return Cache[3870] ?? DecodeString(3870, 75429, 8);
        }
        public static string DlgRichSpecial1File() {
            return Cache[3871] ?? DecodeString(3871, 75437, 8);
        }
        public static string DlgRichSpecial2File() {
            return Cache[3872] ?? DecodeString(3872, 75445, 8);
        }
        public static string DlgTeamApplyListPrefab() {
            return Cache[3873] ?? DecodeString(3873, 75453, 8);
        }
        public static string DlgTeamFindCancelFileName() {
            return Cache[3874] ?? DecodeString(3874, 75461, 8);
        }
        public static string EctypeInfoDialog() {
            return Cache[3875] ?? DecodeString(3875, 75469, 8);
        }
        public static string EctypeRatingDialog() {
            return Cache[3876] ?? DecodeString(3876, 75477, 8);
        }
        public static string ElectronicCompassAttrId() {
            return Cache[3877] ?? DecodeString(3877, 75485, 8);
        }
        public static string ElectronicCompassKey() {
            return Cache[3878] ?? DecodeString(3878, 75493, 8);
        }
        public static string ElectronicCompassRemarkKey() {
            return Cache[3879] ?? DecodeString(3879, 75501, 8);
        }
        public static string EquipSoulDialogName() {
            return Cache[3880] ?? DecodeString(3880, 75509, 8);
        }
        public static string EvasionLabel() {
            return Cache[3881] ?? DecodeString(3881, 75517, 8);
        }
        public static string EvolveCaptionKey() {
            return Cache[3882] ?? DecodeString(3882, 75525, 8);
        }
        public static string ExpFormat() {
            return Cache[3883] ?? DecodeString(3883, 75533, 8);
        }
        public static string ExpLabel() {
            return Cache[3884] ?? DecodeString(3884, 75541, 8);
        }
        public static string ExpLabelKey() {
            return Cache[3885] ?? DecodeString(3885, 75549, 8);
        }
        public static string ExpProgress() {
            return Cache[3886] ?? DecodeString(3886, 75557, 8);
        }
        public static string ExplorationAreaFileName() {
            return Cache[3887] ?? DecodeString(3887, 75565, 8);
        }
        public static string ExplorationHelpKey() {
            return Cache[3888] ?? DecodeString(3888, 75573, 8);
        }
        public static string ExtraAttrId1() {
            return Cache[3889] ?? DecodeString(3889, 75581, 8);
        }
        public static string ExtraAttrId2() {
            return Cache[3890] ?? DecodeString(3890, 75589, 8);
        }
        public static string ExtraAttrId3() {
            return Cache[3891] ?? DecodeString(3891, 75597, 8);
        }
        public static string ExtraAttrId4() {
            return Cache[3892] ?? DecodeString(3892, 75605, 8);
        }
        public static string ExtraAttrId5() {
            return Cache[3893] ?? DecodeString(3893, 75613, 8);
        }
        public static string FavoriteConfirmKey() {
            return Cache[3894] ?? DecodeString(3894, 75621, 8);
        }
        public static string FriendPushFileName() {
            return Cache[3895] ?? DecodeString(3895, 75629, 8);
        }
        public static string FriendPushTeamFileName() {
            return Cache[3896] ?? DecodeString(3896, 75637, 8);
        }
        public static string FriendRewardDialogName() {
            return Cache[3897] ?? DecodeString(3897, 75645, 8);
        }
        public static string FriendRewardProgressKey() {
            return Cache[3898] ?? DecodeString(3898, 75653, 8);
        }
        public static string FriendRewardScheduleLabel() {
            return Cache[3899] ?? DecodeString(3899, 75661, 8);
        }
        public static string FriendRewardTitleLabel() {
            return Cache[3900] ?? DecodeString(3900, 75669, 8);
        }
        public static string GF() {
            return Cache[3901] ?? DecodeString(3901, 75677, 8);
        }
        public static string GetLevelLabelKey() {
            return Cache[3902] ?? DecodeString(3902, 75685, 8);
        }
        public static string GetMapTypePrefix0() {
            return Cache[3903] ?? DecodeString(3903, 75693, 8);
        }
        public static string GetMapTypePrefix1() {
            return Cache[3904] ?? DecodeString(3904, 75701, 8);
        }
        public static string GetMapTypePrefix2() {
            return Cache[3905] ?? DecodeString(3905, 75709, 8);
        }
        public static string GetMinimapRadarPhoneFile() {
            return Cache[3906] ?? DecodeString(3906, 75717, 8);
        }
        public static string GetMonsterMarkerSprite() {
            return Cache[3907] ?? DecodeString(3907, 75725, 8);
        }
        public static string GetNameLabelKey() {
            return Cache[3908] ?? DecodeString(3908, 75733, 8);
        }
        public static string GetNearPlayerFile() {
            return Cache[3909] ?? DecodeString(3909, 75741, 8);
        }
        public static string GetNpcMarkerSprite() {
            return Cache[3910] ?? DecodeString(3910, 75749, 8);
        }
        public static string GetPageFormat() {
            return Cache[3911] ?? DecodeString(3911, 75757, 8);
        }
        public static string GetPetFunctionFileName() {
            return Cache[3912] ?? DecodeString(3912, 75765, 8);
        }
        public static string GetPlayerMarkerSprite() {
            return Cache[3913] ?? DecodeString(3913, 75773, 8);
        }
        public static string GetPositionFormat() {
            return Cache[3914] ?? DecodeString(3914, 75781, 8);
        }
        public static string GetString708() {
            return Cache[3915] ?? DecodeString(3915, 75789, 8);
        }
        public static string GetString709() {
            return Cache[3916] ?? DecodeString(3916, 75797, 8);
        }
        public static string GetString710() {
            return Cache[3917] ?? DecodeString(3917, 75805, 8);
        }
        public static string GetString711() {
            return Cache[3918] ?? DecodeString(3918, 75813, 8);
        }
        public static string GetString712() {
            return Cache[3919] ?? DecodeString(3919, 75821, 8);
        }
        public static string GetString713() {
            return Cache[3920] ?? DecodeString(3920, 75829, 8);
        }
        public static string GetString714() {
            return Cache[3921] ?? DecodeString(3921, 75837, 8);
        }
        public static string GetString715() {
            return Cache[3922] ?? DecodeString(3922, 75845, 8);
        }
        public static string GetString716() {
            return Cache[3923] ?? DecodeString(3923, 75853, 8);
        }
        public static string GetString717() {
            return Cache[3924] ?? DecodeString(3924, 75861, 8);
        }
        public static string GetString718() {
            return Cache[3925] ?? DecodeString(3925, 75869, 8);
        }
        public static string GetString719() {
            return Cache[3926] ?? DecodeString(3926, 75877, 8);
        }
        public static string GetString720() {
            return Cache[3927] ?? DecodeString(3927, 75885, 8);
        }
        public static string GetString721() {
            return Cache[3928] ?? DecodeString(3928, 75893, 8);
        }
        public static string GetString722() {
            return Cache[3929] ?? DecodeString(3929, 75901, 8);
        }
        public static string GetString723() {
            return Cache[3930] ?? DecodeString(3930, 75909, 8);
        }
        public static string GetString724() {
            return Cache[3931] ?? DecodeString(3931, 75917, 8);
        }
        public static string GetString725() {
            return Cache[3932] ?? DecodeString(3932, 75925, 8);
        }
        public static string GetString726() {
            return Cache[3933] ?? DecodeString(3933, 75933, 8);
        }
        public static string GetString727() {
            return Cache[3934] ?? DecodeString(3934, 75941, 8);
        }
        public static string GetString728() {
            return Cache[3935] ?? DecodeString(3935, 75949, 8);
        }
        public static string GetString729() {
            return Cache[3936] ?? DecodeString(3936, 75957, 8);
        }
        public static string GetString730() {
            return Cache[3937] ?? DecodeString(3937, 75965, 8);
        }
        public static string GetString731() {
            return Cache[3938] ?? DecodeString(3938, 75973, 8);
        }
        public static string GetString732() {
            return Cache[3939] ?? DecodeString(3939, 75981, 8);
        }
        public static string GetString733() {
            return Cache[3940] ?? DecodeString(3940, 75989, 8);
        }
        public static string GetString734() {
            return Cache[3941] ?? DecodeString(3941, 75997, 8);
        }
        public static string GetString735() {
            return Cache[3942] ?? DecodeString(3942, 76005, 8);
        }
        public static string GetString736() {
            return Cache[3943] ?? DecodeString(3943, 76013, 8);
        }
        public static string GetString737() {
            return Cache[3944] ?? DecodeString(3944, 76021, 8);
        }
        public static string GetString738() {
            return Cache[3945] ?? DecodeString(3945, 76029, 8);
        }
        public static string GetString739() {
            return Cache[3946] ?? DecodeString(3946, 76037, 8);
        }
        public static string GetString740() {
            return Cache[3947] ?? DecodeString(3947, 76045, 8);
        }
        public static string GetString741() {
            return Cache[3948] ?? DecodeString(3948, 76053, 8);
        }
        public static string GetString742() {
            return Cache[3949] ?? DecodeString(3949, 76061, 8);
        }
        public static string GetString743() {
            return Cache[3950] ?? DecodeString(3950, 76069, 8);
        }
        public static string GetString759() {
            return Cache[3951] ?? DecodeString(3951, 76077, 8);
        }
        public static string GetString760() {
            return Cache[3952] ?? DecodeString(3952, 76085, 8);
        }
        public static string GetString761() {
            return Cache[3953] ?? DecodeString(3953, 76093, 8);
        }
        public static string GetString762() {
            return Cache[3954] ?? DecodeString(3954, 76101, 8);
        }
        public static string GetString763() {
            return Cache[3955] ?? DecodeString(3955, 76109, 8);
        }
        public static string GetString764() {
            return Cache[3956] ?? DecodeString(3956, 76117, 8);
        }
        public static string GetString765() {
            return Cache[3957] ?? DecodeString(3957, 76125, 8);
        }
        public static string GetString766() {
            return Cache[3958] ?? DecodeString(3958, 76133, 8);
        }
        public static string GetString767() {
            return Cache[3959] ?? DecodeString(3959, 76141, 8);
        }
        public static string GetString768() {
            return Cache[3960] ?? DecodeString(3960, 76149, 8);
        }
        public static string GetString769() {
            return Cache[3961] ?? DecodeString(3961, 76157, 8);
        }
        public static string GetString770() {
            return Cache[3962] ?? DecodeString(3962, 76165, 8);
        }
        public static string GetString771() {
            return Cache[3963] ?? DecodeString(3963, 76173, 8);
        }
        public static string GetString772() {
            return Cache[3964] ?? DecodeString(3964, 76181, 8);
        }
        public static string GetString773() {
            return Cache[3965] ?? DecodeString(3965, 76189, 8);
        }
        public static string GetString774() {
            return Cache[3966] ?? DecodeString(3966, 76197, 8);
        }
        public static string GetString775() {
            return Cache[3967] ?? DecodeString(3967, 76205, 8);
        }
        public static string GetString776() {
            return Cache[3968] ?? DecodeString(3968, 76213, 8);
        }
        public static string GetString777() {
            return Cache[3969] ?? DecodeString(3969, 76221, 8);
        }
        public static string GetString778() {
            return Cache[3970] ?? DecodeString(3970, 76229, 8);
        }
        public static string GetString779() {
            return Cache[3971] ?? DecodeString(3971, 76237, 8);
        }
        public static string GetString780() {
            return Cache[3972] ?? DecodeString(3972, 76245, 8);
        }
        public static string GetString781() {
            return Cache[3973] ?? DecodeString(3973, 76253, 8);
        }
        public static string GetString782() {
            return Cache[3974] ?? DecodeString(3974, 76261, 8);
        }
        public static string GetString783() {
            return Cache[3975] ?? DecodeString(3975, 76269, 8);
        }
        public static string GetString784() {
            return Cache[3976] ?? DecodeString(3976, 76277, 8);
        }
        public static string GetString785() {
            return Cache[3977] ?? DecodeString(3977, 76285, 8);
        }
        public static string GetString786() {
            return Cache[3978] ?? DecodeString(3978, 76293, 8);
        }
        public static string GetString787() {
            return Cache[3979] ?? DecodeString(3979, 76301, 8);
        }
        public static string GetString788() {
            return Cache[3980] ?? DecodeString(3980, 76309, 8);
        }
        public static string GetString789() {
            return Cache[3981] ?? DecodeString(3981, 76317, 8);
        }
        public static string GetString790() {
            return Cache[3982] ?? DecodeString(3982, 76325, 8);
        }
        public static string GetString791() {
            return Cache[3983] ?? DecodeString(3983, 76333, 8);
        }
        public static string GetString792() {
            return Cache[3984] ?? DecodeString(3984, 76341, 8);
        }
        public static string GetString793() {
            return Cache[3985] ?? DecodeString(3985, 76349, 8);
        }
        public static string GetString794() {
            return Cache[3986] ?? DecodeString(3986, 76357, 8);
        }
        public static string GetString795() {
            return Cache[3987] ?? DecodeString(3987, 76365, 8);
        }
        public static string GetString796() {
            return Cache[3988] ?? DecodeString(3988, 76373, 8);
        }
        public static string GetString797() {
            return Cache[3989] ?? DecodeString(3989, 76381, 8);
        }
        public static string GetString798() {
            return Cache[3990] ?? DecodeString(3990, 76389, 8);
        }
        public static string GetString799() {
            return Cache[3991] ?? DecodeString(3991, 76397, 8);
        }
        public static string GetString800() {
            return Cache[3992] ?? DecodeString(3992, 76405, 8);
        }
        public static string GetString801() {
            return Cache[3993] ?? DecodeString(3993, 76413, 8);
        }
        public static string GetString802() {
            return Cache[3994] ?? DecodeString(3994, 76421, 8);
        }
        public static string GetString803() {
            return Cache[3995] ?? DecodeString(3995, 76429, 8);
        }
        public static string GetString804() {
            return Cache[3996] ?? DecodeString(3996, 76437, 8);
        }
        public static string GetString805() {
            return Cache[3997] ?? DecodeString(3997, 76445, 8);
        }
        public static string GetString806() {
            return Cache[3998] ?? DecodeString(3998, 76453, 8);
        }
        public static string GetString807() {
            return Cache[3999] ?? DecodeString(3999, 76461, 8);
        }
        public static string GetString808() {
            return Cache[4000] ?? DecodeString(4000, 76469, 8);
        }
        public static string GetString809() {
            return Cache[4001] ?? DecodeString(4001, 76477, 8);
        }
        public static string GetString810() {
            return Cache[4002] ?? DecodeString(4002, 76485, 8);
        }
        public static string GetString811() {
            return Cache[4003] ?? DecodeString(4003, 76493, 8);
        }
        public static string GetString812() {
            return Cache[4004] ?? DecodeString(4004, 76501, 8);
        }
        public static string GetString813() {
            return Cache[4005] ?? DecodeString(4005, 76509, 8);
        }
        public static string GetString814() {
            return Cache[4006] ?? DecodeString(4006, 76517, 8);
        }
        public static string GetString815() {
            return Cache[4007] ?? DecodeString(4007, 76525, 8);
        }
        public static string GetString816() {
            return Cache[4008] ?? DecodeString(4008, 76533, 8);
        }
        public static string GetString817() {
            return Cache[4009] ?? DecodeString(4009, 76541, 8);
        }
        public static string GetString818() {
            return Cache[4010] ?? DecodeString(4010, 76549, 8);
        }
        public static string GetString819() {
            return Cache[4011] ?? DecodeString(4011, 76557, 8);
        }
        public static string GetString820() {
            return Cache[4012] ?? DecodeString(4012, 76565, 8);
        }
        public static string GetString821() {
            return Cache[4013] ?? DecodeString(4013, 76573, 8);
        }
        public static string GetString822() {
            return Cache[4014] ?? DecodeString(4014, 76581, 8);
        }
        public static string GetString823() {
            return Cache[4015] ?? DecodeString(4015, 76589, 8);
        }
        public static string GetString824() {
            return Cache[4016] ?? DecodeString(4016, 76597, 8);
        }
        public static string GetString825() {
            return Cache[4017] ?? DecodeString(4017, 76605, 8);
        }
        public static string GetString826() {
            return Cache[4018] ?? DecodeString(4018, 76613, 8);
        }
        public static string GetString827() {
            return Cache[4019] ?? DecodeString(4019, 76621, 8);
        }
        public static string GetString828() {
            return Cache[4020] ?? DecodeString(4020, 76629, 8);
        }
        public static string GetString829() {
            return Cache[4021] ?? DecodeString(4021, 76637, 8);
        }
        public static string GetString830() {
            return Cache[4022] ?? DecodeString(4022, 76645, 8);
        }
        public static string GetString831() {
            return Cache[4023] ?? DecodeString(4023, 76653, 8);
        }
        public static string GetString832() {
            return Cache[4024] ?? DecodeString(4024, 76661, 8);
        }
        public static string GetString833() {
            return Cache[4025] ?? DecodeString(4025, 76669, 8);
        }
        public static string GetString834() {
            return Cache[4026] ?? DecodeString(4026, 76677, 8);
        }
        public static string GetString835() {
            return Cache[4027] ?? DecodeString(4027, 76685, 8);
        }
        public static string GetString836() {
            return Cache[4028] ?? DecodeString(4028, 76693, 8);
        }
        public static string GetString837() {
            return Cache[4029] ?? DecodeString(4029, 76701, 8);
        }
        public static string GetString838() {
            return Cache[4030] ?? DecodeString(4030, 76709, 8);
        }
        public static string GetString839() {
            return Cache[4031] ?? DecodeString(4031, 76717, 8);
        }
        public static string GetString840() {
            return Cache[4032] ?? DecodeString(4032, 76725, 8);
        }
        public static string GetString841() {
            return Cache[4033] ?? DecodeString(4033, 76733, 8);
        }
        public static string GetString842() {
            return Cache[4034] ?? DecodeString(4034, 76741, 8);
        }
        public static string GetString843() {
            return Cache[4035] ?? DecodeString(4035, 76749, 8);
        }
        public static string GetString844() {
            return Cache[4036] ?? DecodeString(4036, 76757, 8);
        }
        public static string GetString845() {
            return Cache[4037] ?? DecodeString(4037, 76765, 8);
        }
        public static string GetString846() {
            return Cache[4038] ?? DecodeString(4038, 76773, 8);
        }
        public static string GetString847() {
            return Cache[4039] ?? DecodeString(4039, 76781, 8);
        }
        public static string GetString848() {
            return Cache[4040] ?? DecodeString(4040, 76789, 8);
        }
        public static string GetString849() {
            return Cache[4041] ?? DecodeString(4041, 76797, 8);
        }
        public static string GetString850() {
            return Cache[4042] ?? DecodeString(4042, 76805, 8);
        }
        public static string GetString851() {
            return Cache[4043] ?? DecodeString(4043, 76813, 8);
        }
        public static string GetString852() {
            return Cache[4044] ?? DecodeString(4044, 76821, 8);
        }
        public static string GetString853() {
            return Cache[4045] ?? DecodeString(4045, 76829, 8);
        }
        public static string GetString854() {
            return Cache[4046] ?? DecodeString(4046, 76837, 8);
        }
        public static string GetString855() {
            return Cache[4047] ?? DecodeString(4047, 76845, 8);
        }
        public static string GetString856() {
            return Cache[4048] ?? DecodeString(4048, 76853, 8);
        }
        public static string GetString857() {
            return Cache[4049] ?? DecodeString(4049, 76861, 8);
        }
        public static string GetString858() {
            return Cache[4050] ?? DecodeString(4050, 76869, 8);
        }
        public static string GetString859() {
            return Cache[4051] ?? DecodeString(4051, 76877, 8);
        }
        public static string GetString860() {
            return Cache[4052] ?? DecodeString(4052, 76885, 8);
        }
        public static string GetString887() {
            return Cache[4053] ?? DecodeString(4053, 76893, 8);
        }
        public static string GetString888() {
            return Cache[4054] ?? DecodeString(4054, 76901, 8);
        }
        public static string GetString889() {
            return Cache[4055] ?? DecodeString(4055, 76909, 8);
        }
        public static string GetString890() {
            return Cache[4056] ?? DecodeString(4056, 76917, 8);
        }
        public static string GetString891() {
            return Cache[4057] ?? DecodeString(4057, 76925, 8);
        }
        public static string GetString892() {
            return Cache[4058] ?? DecodeString(4058, 76933, 8);
        }
        public static string GetString893() {
            return Cache[4059] ?? DecodeString(4059, 76941, 8);
        }
        public static string GetString894() {
            return Cache[4060] ?? DecodeString(4060, 76949, 8);
        }
        public static string GetString895() {
            return Cache[4061] ?? DecodeString(4061, 76957, 8);
        }
        public static string GetString896() {
            return Cache[4062] ?? DecodeString(4062, 76965, 8);
        }
        public static string GetString897() {
            return Cache[4063] ?? DecodeString(4063, 76973, 8);
        }
        public static string GetString898() {
            return Cache[4064] ?? DecodeString(4064, 76981, 8);
        }
        public static string GetString899() {
            return Cache[4065] ?? DecodeString(4065, 76989, 8);
        }
        public static string GetString900() {
            return Cache[4066] ?? DecodeString(4066, 76997, 8);
        }
        public static string GetString901() {
            return Cache[4067] ?? DecodeString(4067, 77005, 8);
        }
        public static string GetString902() {
            return Cache[4068] ?? DecodeString(4068, 77013, 8);
        }
        public static string GetString903() {
            return Cache[4069] ?? DecodeString(4069, 77021, 8);
        }
        public static string GetString904() {
            return Cache[4070] ?? DecodeString(4070, 77029, 8);
        }
        public static string GetString905() {
            return Cache[4071] ?? DecodeString(4071, 77037, 8);
        }
        public static string GetString906() {
            return Cache[4072] ?? DecodeString(4072, 77045, 8);
        }
        public static string GetString907() {
            return Cache[4073] ?? DecodeString(4073, 77053, 8);
        }
        public static string GetString908() {
            return Cache[4074] ?? DecodeString(4074, 77061, 8);
        }
        public static string GetString909() {
            return Cache[4075] ?? DecodeString(4075, 77069, 8);
        }
        public static string GetString910() {
            return Cache[4076] ?? DecodeString(4076, 77077, 8);
        }
        public static string GetString911() {
            return Cache[4077] ?? DecodeString(4077, 77085, 8);
        }
        public static string GetString912() {
            return Cache[4078] ?? DecodeString(4078, 77093, 8);
        }
        public static string GetString913() {
            return Cache[4079] ?? DecodeString(4079, 77101, 8);
        }
        public static string GetString914() {
            return Cache[4080] ?? DecodeString(4080, 77109, 8);
        }
        public static string GetString915() {
            return Cache[4081] ?? DecodeString(4081, 77117, 8);
        }
        public static string GetString916() {
            return Cache[4082] ?? DecodeString(4082, 77125, 8);
        }
        public static string GetString917() {
            return Cache[4083] ?? DecodeString(4083, 77133, 8);
        }
        public static string GetString918() {
            return Cache[4084] ?? DecodeString(4084, 77141, 8);
        }
        public static string GetString919() {
            return Cache[4085] ?? DecodeString(4085, 77149, 8);
        }
        public static string GetString920() {
            return Cache[4086] ?? DecodeString(4086, 77157, 8);
        }
        public static string GetString921() {
            return Cache[4087] ?? DecodeString(4087, 77165, 8);
        }
        public static string GetString922() {
            return Cache[4088] ?? DecodeString(4088, 77173, 8);
        }
        public static string GetString923() {
            return Cache[4089] ?? DecodeString(4089, 77181, 8);
        }
        public static string GetString924() {
            return Cache[4090] ?? DecodeString(4090, 77189, 8);
        }
        public static string GetString925() {
            return Cache[4091] ?? DecodeString(4091, 77197, 8);
        }
        public static string GetString926() {
            return Cache[4092] ?? DecodeString(4092, 77205, 8);
        }
        public static string GetString927() {
            return Cache[4093] ?? DecodeString(4093, 77213, 8);
        }
        public static string GetString928() {
            return Cache[4094] ?? DecodeString(4094, 77221, 8);
        }
        public static string GetString929() {
            return Cache[4095] ?? DecodeString(4095, 77229, 8);
        }
        public static string GetString930() {
            return Cache[4096] ?? DecodeString(4096, 77237, 8);
        }
        public static string GetString931() {
            return Cache[4097] ?? DecodeString(4097, 77245, 8);
        }
        public static string GetString932() {
            return Cache[4098] ?? DecodeString(4098, 77253, 8);
        }
        public static string GetString933() {
            return Cache[4099] ?? DecodeString(4099, 77261, 8);
        }
        public static string GetString934() {
            return Cache[4100] ?? DecodeString(4100, 77269, 8);
        }
        public static string GetString935() {
            return Cache[4101] ?? DecodeString(4101, 77277, 8);
        }
        public static string GetString936() {
            return Cache[4102] ?? DecodeString(4102, 77285, 8);
        }
        public static string GetString937() {
            return Cache[4103] ?? DecodeString(4103, 77293, 8);
        }
        public static string GetString938() {
            return Cache[4104] ?? DecodeString(4104, 77301, 8);
        }
        public static string GetString939() {
            return Cache[4105] ?? DecodeString(4105, 77309, 8);
        }
        public static string GetString940() {
            return Cache[4106] ?? DecodeString(4106, 77317, 8);
        }
        public static string GetString941() {
            return Cache[4107] ?? DecodeString(4107, 77325, 8);
        }
        public static string GetString942() {
            return Cache[4108] ?? DecodeString(4108, 77333, 8);
        }
        public static string GetString943() {
            return Cache[4109] ?? DecodeString(4109, 77341, 8);
        }
        public static string GetString944() {
            return Cache[4110] ?? DecodeString(4110, 77349, 8);
        }
        public static string GetString945() {
            return Cache[4111] ?? DecodeString(4111, 77357, 8);
        }
        public static string GetString946() {
            return Cache[4112] ?? DecodeString(4112, 77365, 8);
        }
        public static string GetString947() {
            return Cache[4113] ?? DecodeString(4113, 77373, 8);
        }
        public static string GetString948() {
            return Cache[4114] ?? DecodeString(4114, 77381, 8);
        }
        public static string GetString949() {
            return Cache[4115] ?? DecodeString(4115, 77389, 8);
        }
        public static string GetString950() {
            return Cache[4116] ?? DecodeString(4116, 77397, 8);
        }
        public static string GetString951() {
            return Cache[4117] ?? DecodeString(4117, 77405, 8);
        }
        public static string GetString952() {
            return Cache[4118] ?? DecodeString(4118, 77413, 8);
        }
        public static string GetString953() {
            return Cache[4119] ?? DecodeString(4119, 77421, 8);
        }
        public static string GetString955() {
            return Cache[4120] ?? DecodeString(4120, 77429, 8);
        }
        public static string GetString1016() {
            return Cache[4121] ?? DecodeString(4121, 77437, 8);
        }
        public static string GetString1026() {
            return Cache[4122] ?? DecodeString(4122, 77445, 8);
        }
        public static string GetString1027() {
            return Cache[4123] ?? DecodeString(4123, 77453, 8);
        }
        public static string GetString1028() {
            return Cache[4124] ?? DecodeString(4124, 77461, 8);
        }
        public static string GetString1029() {
            return Cache[4125] ?? DecodeString(4125, 77469, 8);
        }
        public static string GetString1030() {
            return Cache[4126] ?? DecodeString(4126, 77477, 8);
        }
        public static string GetString1031() {
            return Cache[4127] ?? DecodeString(4127, 77485, 8);
        }
        public static string GetString1032() {
            return Cache[4128] ?? DecodeString(4128, 77493, 8);
        }
        public static string GetString1033() {
            return Cache[4129] ?? DecodeString(4129, 77501, 8);
        }
        public static string GetString1034() {
            return Cache[4130] ?? DecodeString(4130, 77509, 8);
        }
        public static string GetString1035() {
            return Cache[4131] ?? DecodeString(4131, 77517, 8);
        }
        public static string GetString1036() {
            return Cache[4132] ?? DecodeString(4132, 77525, 8);
        }
        public static string GetString1037() {
            return Cache[4133] ?? DecodeString(4133, 77533, 8);
        }
        public static string GetString1038() {
            return Cache[4134] ?? DecodeString(4134, 77541, 8);
        }
        public static string GetString1039() {
            return Cache[4135] ?? DecodeString(4135, 77549, 8);
        }
        public static string GetString1040() {
            return Cache[4136] ?? DecodeString(4136, 77557, 8);
        }
        public static string GetString1041() {
            return Cache[4137] ?? DecodeString(4137, 77565, 8);
        }
        public static string GetString1048() {
            return Cache[4138] ?? DecodeString(4138, 77573, 8);
        }
        public static string GetString1049() {
            return Cache[4139] ?? DecodeString(4139, 77581, 8);
        }
        public static string GetString1050() {
            return Cache[4140] ?? DecodeString(4140, 77589, 8);
        }
        public static string GetString1051() {
            return Cache[4141] ?? DecodeString(4141, 77597, 8);
        }
        public static string GetString1052() {
            return Cache[4142] ?? DecodeString(4142, 77605, 8);
        }
        public static string GetString1053() {
            return Cache[4143] ?? DecodeString(4143, 77613, 8);
        }
        public static string GetString1054() {
            return Cache[4144] ?? DecodeString(4144, 77621, 8);
        }
        public static string GetString1055() {
            return Cache[4145] ?? DecodeString(4145, 77629, 8);
        }
        public static string GetString1056() {
            return Cache[4146] ?? DecodeString(4146, 77637, 8);
        }
        public static string GetString1057() {
            return Cache[4147] ?? DecodeString(4147, 77645, 8);
        }
        public static string GetString1062() {
            return Cache[4148] ?? DecodeString(4148, 77653, 8);
        }
        public static string GetString1074() {
            return Cache[4149] ?? DecodeString(4149, 77661, 8);
        }
        public static string GetString1075() {
            return Cache[4150] ?? DecodeString(4150, 77669, 8);
        }
        public static string GetString1076() {
            return Cache[4151] ?? DecodeString(4151, 77677, 8);
        }
        public static string GetString1138() {
            return Cache[4152] ?? DecodeString(4152, 77685, 8);
        }
        public static string GetString1620() {
            return Cache[4153] ?? DecodeString(4153, 77693, 8);
        }
        public static string GetString1621() {
            return Cache[4154] ?? DecodeString(4154, 77701, 8);
        }
        public static string GetString1622() {
            return Cache[4155] ?? DecodeString(4155, 77709, 8);
        }
        public static string GetString1623() {
            return Cache[4156] ?? DecodeString(4156, 77717, 8);
        }
        public static string GetString1624() {
            return Cache[4157] ?? DecodeString(4157, 77725, 8);
        }
        public static string GetString1625() {
            return Cache[4158] ?? DecodeString(4158, 77733, 8);
        }
        public static string GetString1626() {
            return Cache[4159] ?? DecodeString(4159, 77741, 8);
        }
        public static string GetString1698() {
            return Cache[4160] ?? DecodeString(4160, 77749, 8);
        }
        public static string GetString1699() {
            return Cache[4161] ?? DecodeString(4161, 77757, 8);
        }
        public static string GetString1700() {
            return Cache[4162] ?? DecodeString(4162, 77765, 8);
        }
        public static string GetString1701() {
            return Cache[4163] ?? DecodeString(4163, 77773, 8);
        }
        public static string GetString1702() {
            return Cache[4164] ?? DecodeString(4164, 77781, 8);
        }
        public static string GetString1703() {
            return Cache[4165] ?? DecodeString(4165, 77789, 8);
        }
        public static string GetString1704() {
            return Cache[4166] ?? DecodeString(4166, 77797, 8);
        }
        public static string GetString1705() {
            return Cache[4167] ?? DecodeString(4167, 77805, 8);
        }
        public static string GetString1706() {
            return Cache[4168] ?? DecodeString(4168, 77813, 8);
        }
        public static string GetString1707() {
            return Cache[4169] ?? DecodeString(4169, 77821, 8);
        }
        public static string GetString1708() {
            return Cache[4170] ?? DecodeString(4170, 77829, 8);
        }
        public static string GetString1709() {
            return Cache[4171] ?? DecodeString(4171, 77837, 8);
        }
        public static string GetString1710() {
            return Cache[4172] ?? DecodeString(4172, 77845, 8);
        }
        public static string GetString1711() {
            return Cache[4173] ?? DecodeString(4173, 77853, 8);
        }
        public static string GetString1712() {
            return Cache[4174] ?? DecodeString(4174, 77861, 8);
        }
        public static string GetString1713() {
            return Cache[4175] ?? DecodeString(4175, 77869, 8);
        }
        public static string GetString1714() {
            return Cache[4176] ?? DecodeString(4176, 77877, 8);
        }
        public static string GetString1715() {
            return Cache[4177] ?? DecodeString(4177, 77885, 8);
        }
        public static string GetString1716() {
            return Cache[4178] ?? DecodeString(4178, 77893, 8);
        }
        public static string GetString1717() {
            return Cache[4179] ?? DecodeString(4179, 77901, 8);
        }
        public static string GetString1718() {
            return Cache[4180] ?? DecodeString(4180, 77909, 8);
        }
        public static string GetString1719() {
            return Cache[4181] ?? DecodeString(4181, 77917, 8);
        }
        public static string GetString1720() {
            return Cache[4182] ?? DecodeString(4182, 77925, 8);
        }
        public static string GetString1721() {
            return Cache[4183] ?? DecodeString(4183, 77933, 8);
        }
        public static string GetString1722() {
            return Cache[4184] ?? DecodeString(4184, 77941, 8);
        }
        public static string GetString1723() {
            return Cache[4185] ?? DecodeString(4185, 77949, 8);
        }
        public static string GetString1724() {
            return Cache[4186] ?? DecodeString(4186, 77957, 8);
        }
        public static string GetString1725() {
            return Cache[4187] ?? DecodeString(4187, 77965, 8);
        }
        public static string GetString1726() {
            return Cache[4188] ?? DecodeString(4188, 77973, 8);
        }
        public static string GetString1727() {
            return Cache[4189] ?? DecodeString(4189, 77981, 8);
        }
        public static string GetString1728() {
            return Cache[4190] ?? DecodeString(4190, 77989, 8);
        }
        public static string GetString1729() {
            return Cache[4191] ?? DecodeString(4191, 77997, 8);
        }
        public static string GetString2205() {
            return Cache[4192] ?? DecodeString(4192, 78005, 8);
        }
        public static string GetString2221() {
            return Cache[4193] ?? DecodeString(4193, 78013, 8);
        }
        public static string GetString2222() {
            return Cache[4194] ?? DecodeString(4194, 78021, 8);
        }
        public static string GetString2223() {
            return Cache[4195] ?? DecodeString(4195, 78029, 8);
        }
        public static string GetString2224() {
            return Cache[4196] ?? DecodeString(4196, 78037, 8);
        }
        public static string GetString2225() {
            return Cache[4197] ?? DecodeString(4197, 78045, 8);
        }
        public static string GetString2226() {
            return Cache[4198] ?? DecodeString(4198, 78053, 8);
        }
        public static string GetString2227() {
            return Cache[4199] ?? DecodeString(4199, 78061, 8);
        }
        public static string GetString2228() {
            return Cache[4200] ?? DecodeString(4200, 78069, 8);
        }
        public static string GetString2229() {
            return Cache[4201] ?? DecodeString(4201, 78077, 8);
        }
        public static string GetString2230() {
            return Cache[4202] ?? DecodeString(4202, 78085, 8);
        }
        public static string GetString2231() {
            return Cache[4203] ?? DecodeString(4203, 78093, 8);
        }
        public static string GetString2232() {
            return Cache[4204] ?? DecodeString(4204, 78101, 8);
        }
        public static string GetString2233() {
            return Cache[4205] ?? DecodeString(4205, 78109, 8);
        }
        public static string GetString2390() {
            return Cache[4206] ?? DecodeString(4206, 78117, 8);
        }
        public static string GetTeammateMarkerSprite() {
            return Cache[4207] ?? DecodeString(4207, 78125, 8);
        }
        public static string HelpInfoFileName() {
            return Cache[4208] ?? DecodeString(4208, 78133, 8);
        }
        public static string HelpKey() {
            return Cache[4209] ?? DecodeString(4209, 78141, 8);
        }
        public static string HitLabel() {
            return Cache[4210] ?? DecodeString(4210, 78149, 8);
        }
        public static string HolyGrailFileName() {
            return Cache[4211] ?? DecodeString(4211, 78157, 8);
        }
        public static string HolyGrailHelpKey() {
            return Cache[4212] ?? DecodeString(4212, 78165, 8);
        }
        public static string HostileNpcHeadTexture() {
            return Cache[4213] ?? DecodeString(4213, 78173, 8);
        }
        public static string HpLabelKey() {
            return Cache[4214] ?? DecodeString(4214, 78181, 8);
        }
        public static string IconText() {
            return Cache[4215] ?? DecodeString(4215, 78189, 8);
        }
        public static string IconTextFormat() {
            return Cache[4216] ?? DecodeString(4216, 78197, 8);
        }
        public static string InsufficientColor() {
            return Cache[4217] ?? DecodeString(4217, 78205, 8);
        }
        public static string IntensifyTitleFormat() {
            return Cache[4218] ?? DecodeString(4218, 78213, 8);
        }
        public static string InvalidChangeTypeMessage() {
            return Cache[4219] ?? DecodeString(4219, 78221, 8);
        }
        public static string InviteListTitle() {
            return Cache[4220] ?? DecodeString(4220, 78229, 8);
        }
        public static string ItemCountLabel() {
            return Cache[4221] ?? DecodeString(4221, 78237, 8);
        }
        public static string ItemNameLabel() {
            return Cache[4222] ?? DecodeString(4222, 78245, 8);
        }
        public static string ItemSelectedLog() {
            return Cache[4223] ?? DecodeString(4223, 78253, 8);
        }
        public static string ItemValueLabel() {
            return Cache[4224] ?? DecodeString(4224, 78261, 8);
        }
        public static string ListLabelKey() {
            return Cache[4225] ?? DecodeString(4225, 78269, 8);
        }
        public static string LockedSprite() {
            return Cache[4226] ?? DecodeString(4226, 78277, 8);
        }
        public static string LowerSkillLevelKey() {
            return Cache[4227] ?? DecodeString(4227, 78285, 8);
        }
        public static string MapAddressKey() {
            return Cache[4228] ?? DecodeString(4228, 78293, 8);
        }
        public static string MaxLevelKey() {
            return Cache[4229] ?? DecodeString(4229, 78301, 8);
        }
        public static string MemberCriticalLabel() {
            return Cache[4230] ?? DecodeString(4230, 78309, 8);
        }
        public static string MemberEvasionLabel() {
            return Cache[4231] ?? DecodeString(4231, 78317, 8);
        }
        public static string MemberHitLabel() {
            return Cache[4232] ?? DecodeString(4232, 78325, 8);
        }
        public static string MemberInfoFilePath() {
            return Cache[4233] ?? DecodeString(4233, 78333, 8);
        }
        public static string MemberNameLabel() {
            return Cache[4234] ?? DecodeString(4234, 78341, 8);
        }
        public static string MemberSpellList() {
            return Cache[4235] ?? DecodeString(4235, 78349, 8);
        }
        public static string MergeCaptionKey() {
            return Cache[4236] ?? DecodeString(4236, 78357, 8);
        }
        public static string MergeExpFormatKey() {
            return Cache[4237] ?? DecodeString(4237, 78365, 8);
        }
        public static string MobileSpeedKey() {
            return Cache[4238] ?? DecodeString(4238, 78373, 8);
        }
        public static string MobileSpeedRemarkKey() {
            return Cache[4239] ?? DecodeString(4239, 78381, 8);
        }
        public static string ModelRootName() {
            return Cache[4240] ?? DecodeString(4240, 78389, 8);
        }
        public static string MonsterResistWardOff() {
            return Cache[4241] ?? DecodeString(4241, 78397, 8);
        }
        public static string MoveSpeedAttrId() {
            return Cache[4242] ?? DecodeString(4242, 78405, 8);
        }
        public static string MoveSpeedDoneAttrId() {
            return Cache[4243] ?? DecodeString(4243, 78413, 8);
        }
        public static string NameLabel() {
            return Cache[4244] ?? DecodeString(4244, 78421, 8);
        }
        public static string NameLabelKey() {
            return Cache[4245] ?? DecodeString(4245, 78429, 8);
        }
        public static string NewSkillTipKey() {
            return Cache[4246] ?? DecodeString(4246, 78437, 8);
        }
        public static string NoEvolveMaterialKey() {
            return Cache[4247] ?? DecodeString(4247, 78445, 8);
        }
        public static string NoNextLevelDescKey() {
            return Cache[4248] ?? DecodeString(4248, 78453, 8);
        }
        public static string NoNextLevelKey() {
            return Cache[4249] ?? DecodeString(4249, 78461, 8);
        }
        public static string NoVipKey() {
            return Cache[4250] ?? DecodeString(4250, 78469, 8);
        }
        public static string NotAvailableKey() {
            return Cache[4251] ?? DecodeString(4251, 78477, 8);
        }
        public static string OkCaptionKey() {
            return Cache[4252] ?? DecodeString(4252, 78485, 8);
        }
        public static string PageFormat() {
            return Cache[4253] ?? DecodeString(4253, 78493, 8);
        }
        public static string PageTextFormat() {
            return Cache[4254] ?? DecodeString(4254, 78501, 8);
        }
        public static string PendingItemMissingTextKey() {
            return Cache[4255] ?? DecodeString(4255, 78509, 8);
        }
        public static string PendingItemReleasedTextKey() {
            return Cache[4256] ?? DecodeString(4256, 78517, 8);
        }
        public static string PercentSign() {
            return Cache[4257] ?? DecodeString(4257, 78525, 8);
        }
        public static string PetArInfoFormat() {
            return Cache[4258] ?? DecodeString(4258, 78533, 8);
        }
        public static string PetIntegrateDialogFile() {
            return Cache[4259] ?? DecodeString(4259, 78541, 8);
        }
        public static string PreviewExpLabel() {
            return Cache[4260] ?? DecodeString(4260, 78549, 8);
        }
        public static string PreviewProgress() {
            return Cache[4261] ?? DecodeString(4261, 78557, 8);
        }
        public static string PriceTooHighText() {
            return Cache[4262] ?? DecodeString(4262, 78565, 8);
        }
        public static string PriceTooLowText() {
            return Cache[4263] ?? DecodeString(4263, 78573, 8);
        }
        public static string QualityNamePrefix() {
            return Cache[4264] ?? DecodeString(4264, 78581, 8);
        }
        public static string RankFormat() {
            return Cache[4265] ?? DecodeString(4265, 78589, 8);
        }
        public static string RankLabelKey() {
            return Cache[4266] ?? DecodeString(4266, 78597, 8);
        }
        public static string RankPrefix2() {
            return Cache[4267] ?? DecodeString(4267, 78605, 8);
        }
        public static string RankTitleKey1() {
            return Cache[4268] ?? DecodeString(4268, 78613, 8);
        }
        public static string RankTitleKey2() {
            return Cache[4269] ?? DecodeString(4269, 78621, 8);
        }
        public static string RatioFormat() {
            return Cache[4270] ?? DecodeString(4270, 78629, 8);
        }
        public static string RedColor() {
            return Cache[4271] ?? DecodeString(4271, 78637, 8);
        }
        public static string RequestFormat() {
            return Cache[4272] ?? DecodeString(4272, 78645, 8);
        }
        public static string RequiredLevelFormatKey() {
            return Cache[4273] ?? DecodeString(4273, 78653, 8);
        }
        public static string ResCommonShipName() {
            return Cache[4274] ?? DecodeString(4274, 78661, 8);
        }
        public static string ResCommonSpaceDebrisCount() {
            return Cache[4275] ?? DecodeString(4275, 78669, 8);
        }
        public static string ResCommonTroopsCount() {
            return Cache[4276] ?? DecodeString(4276, 78677, 8);
        }
        public static string ResGlobalCredit() {
            return Cache[4277] ?? DecodeString(4277, 78685, 8);
        }
        public static string ResMathStringFormula_Add() {
            return Cache[4278] ?? DecodeString(4278, 78693, 8);
        }
        public static string ResMathStringFormula_Append() {
            return Cache[4279] ?? DecodeString(4279, 78701, 8);
        }
        public static string ResShipExplorationAwardDlg() {
            return Cache[4280] ?? DecodeString(4280, 78709, 8);
        }
        public static string ResShipExplorationAwardEquip() {
            return Cache[4281] ?? DecodeString(4281, 78717, 8);
        }
        public static string ResShipExplorationAwardExp() {
            return Cache[4282] ?? DecodeString(4282, 78725, 8);
        }
        public static string ResShipExplorationAwardFind() {
            return Cache[4283] ?? DecodeString(4283, 78733, 8);
        }
        public static string ResShipExplorationAwardItem() {
            return Cache[4284] ?? DecodeString(4284, 78741, 8);
        }
        public static string ResShipExplorationAwardQuality() {
            return Cache[4285] ?? DecodeString(4285, 78749, 8);
        }
        public static string ResShipExplorationAwardResource() {
            return Cache[4286] ?? DecodeString(4286, 78757, 8);
        }
        public static string ResShipExplorationEvent() {
            return Cache[4287] ?? DecodeString(4287, 78765, 8);
        }
        public static string ResShipExplorationFind() {
            return Cache[4288] ?? DecodeString(4288, 78773, 8);
        }
        public static string ResShipExplorationShip() {
            return Cache[4289] ?? DecodeString(4289, 78781, 8);
        }
        public static string ResShipExplorationSpecial() {
            return Cache[4290] ?? DecodeString(4290, 78789, 8);
        }
        public static string ResShipExplorationSpecialAward() {
            return Cache[4291] ?? DecodeString(4291, 78797, 8);
        }
        public static string ResourceString8() {
            return Cache[4292] ?? DecodeString(4292, 78805, 8);
        }
        public static string ResourceString19() {
            return Cache[4293] ?? DecodeString(4293, 78813, 8);
        }
        public static string ResourceString22() {
            return Cache[4294] ?? DecodeString(4294, 78821, 8);
        }
        public static string ResourceString28() {
            return Cache[4295] ?? DecodeString(4295, 78829, 8);
        }
        public static string ResourceString36() {
            return Cache[4296] ?? DecodeString(4296, 78837, 8);
        }
        public static string ResourceString37() {
            return Cache[4297] ?? DecodeString(4297, 78845, 8);
        }
        public static string ResourceString55() {
            return Cache[4298] ?? DecodeString(4298, 78853, 8);
        }
        public static string ResourceString56() {
            return Cache[4299] ?? DecodeString(4299, 78861, 8);
        }
        public static string ResourceString57() {
            return Cache[4300] ?? DecodeString(4300, 78869, 8);
        }
        public static string ResourceString59() {
            return Cache[4301] ?? DecodeString(4301, 78877, 8);
        }
        public static string ResourceString62() {
            return Cache[4302] ?? DecodeString(4302, 78885, 8);
        }
        public static string ResourceString63() {
            return Cache[4303] ?? DecodeString(4303, 78893, 8);
        }
        public static string ResourceString64() {
            return Cache[4304] ?? DecodeString(4304, 78901, 8);
        }
        public static string ResourceString103() {
            return Cache[4305] ?? DecodeString(4305, 78909, 8);
        }
        public static string ResourceString124() {
            return Cache[4306] ?? DecodeString(4306, 78917, 8);
        }
        public static string ResourceString159() {
            return Cache[4307] ?? DecodeString(4307, 78925, 8);
        }
        public static string ResourceString160() {
            return Cache[4308] ?? DecodeString(4308, 78933, 8);
        }
        public static string ResourceString161() {
            return Cache[4309] ?? DecodeString(4309, 78941, 8);
        }
        public static string ResourceString162() {
            return Cache[4310] ?? DecodeString(4310, 78949, 8);
        }
        public static string ResourceString163() {
            return Cache[4311] ?? DecodeString(4311, 78957, 8);
        }
        public static string ResourceString164() {
            return Cache[4312] ?? DecodeString(4312, 78965, 8);
        }
        public static string ResourceString165() {
            return Cache[4313] ?? DecodeString(4313, 78973, 8);
        }
        public static string ResourceString168() {
            return Cache[4314] ?? DecodeString(4314, 78981, 8);
        }
        public static string ResourceString169() {
            return Cache[4315] ?? DecodeString(4315, 78989, 8);
        }
        public static string ResourceString170() {
            return Cache[4316] ?? DecodeString(4316, 78997, 8);
        }
        public static string ResourceString191() {
            return Cache[4317] ?? DecodeString(4317, 79005, 8);
        }
        public static string ResourceString192() {
            return Cache[4318] ?? DecodeString(4318, 79013, 8);
        }
        public static string ResourceString194() {
            return Cache[4319] ?? DecodeString(4319, 79021, 8);
        }
        public static string ResourceString196() {
            return Cache[4320] ?? DecodeString(4320, 79029, 8);
        }
        public static string ResourceString199() {
            return Cache[4321] ?? DecodeString(4321, 79037, 8);
        }
        public static string ResourceString200() {
            return Cache[4322] ?? DecodeString(4322, 79045, 8);
        }
        public static string ResourceString201() {
            return Cache[4323] ?? DecodeString(4323, 79053, 8);
        }
        public static string ResourceString202() {
            return Cache[4324] ?? DecodeString(4324, 79061, 8);
        }
        public static string ResourceString203() {
            return Cache[4325] ?? DecodeString(4325, 79069, 8);
        }
        public static string ResourceString206() {
            return Cache[4326] ?? DecodeString(4326, 79077, 8);
        }
        public static string ResourceString207() {
            return Cache[4327] ?? DecodeString(4327, 79085, 8);
        }
        public static string ResourceString211() {
            return Cache[4328] ?? DecodeString(4328, 79093, 8);
        }
        public static string ResourceString267() {
            return Cache[4329] ?? DecodeString(4329, 79101, 8);
        }
        public static string ResourceString268() {
            return Cache[4330] ?? DecodeString(4330, 79109, 8);
        }
        public static string ResourceString269() {
            return Cache[4331] ?? DecodeString(4331, 79117, 8);
        }
        public static string ResourceString270() {
            return Cache[4332] ?? DecodeString(4332, 79125, 8);
        }
        public static string ResourceString271() {
            return Cache[4333] ?? DecodeString(4333, 79133, 8);
        }
        public static string ResourceString273() {
            return Cache[4334] ?? DecodeString(4334, 79141, 8);
        }
        public static string ResourceString274() {
            return Cache[4335] ?? DecodeString(4335, 79149, 8);
        }
        public static string ResourceString275() {
            return Cache[4336] ?? DecodeString(4336, 79157, 8);
        }
        public static string ResourceString276() {
            return Cache[4337] ?? DecodeString(4337, 79165, 8);
        }
        public static string ResourceString277() {
            return Cache[4338] ?? DecodeString(4338, 79173, 8);
        }
        public static string ResourceString278() {
            return Cache[4339] ?? DecodeString(4339, 79181, 8);
        }
        public static string ResourceString279() {
            return Cache[4340] ?? DecodeString(4340, 79189, 8);
        }
        public static string ResourceString280() {
            return Cache[4341] ?? DecodeString(4341, 79197, 8);
        }
        public static string ResourceString281() {
            return Cache[4342] ?? DecodeString(4342, 79205, 8);
        }
        public static string ResourceString282() {
            return Cache[4343] ?? DecodeString(4343, 79213, 8);
        }
        public static string ResourceString283() {
            return Cache[4344] ?? DecodeString(4344, 79221, 8);
        }
        public static string ResourceString284() {
            return Cache[4345] ?? DecodeString(4345, 79229, 8);
        }
        public static string ResourceString285() {
            return Cache[4346] ?? DecodeString(4346, 79237, 8);
        }
        public static string ResourceString286() {
            return Cache[4347] ?? DecodeString(4347, 79245, 8);
        }
        public static string ResourceString287() {
            return Cache[4348] ?? DecodeString(4348, 79253, 8);
        }
        public static string ResourceString288() {
            return Cache[4349] ?? DecodeString(4349, 79261, 8);
        }
        public static string ResourceString289() {
            return Cache[4350] ?? DecodeString(4350, 79269, 8);
        }
        public static string ResourceString290() {
            return Cache[4351] ?? DecodeString(4351, 79277, 8);
        }
        public static string ResourceString291() {
            return Cache[4352] ?? DecodeString(4352, 79285, 8);
        }
        public static string ResourceString292() {
            return Cache[4353] ?? DecodeString(4353, 79293, 8);
        }
        public static string ResourceString293() {
            return Cache[4354] ?? DecodeString(4354, 79301, 8);
        }
        public static string ResourceString294() {
            return Cache[4355] ?? DecodeString(4355, 79309, 8);
        }
        public static string ResourceString295() {
            return Cache[4356] ?? DecodeString(4356, 79317, 8);
        }
        public static string ResourceString296() {
            return Cache[4357] ?? DecodeString(4357, 79325, 8);
        }
        public static string ResourceString297() {
            return Cache[4358] ?? DecodeString(4358, 79333, 8);
        }
        public static string ResourceString298() {
            return Cache[4359] ?? DecodeString(4359, 79341, 8);
        }
        public static string ResourceString317() {
            return Cache[4360] ?? DecodeString(4360, 79349, 8);
        }
        public static string ResourceString2166() {
            return Cache[4361] ?? DecodeString(4361, 79357, 8);
        }
        public static string ResourceString2175() {
            return Cache[4362] ?? DecodeString(4362, 79365, 8);
        }
        public static string ResourceString2370() {
            return Cache[4363] ?? DecodeString(4363, 79373, 8);
        }
        public static string ResourceString2371() {
            return Cache[4364] ?? DecodeString(4364, 79381, 8);
        }
        public static string ResourceString2372() {
            return Cache[4365] ?? DecodeString(4365, 79389, 8);
        }
        public static string ResourceString2373() {
            return Cache[4366] ?? DecodeString(4366, 79397, 8);
        }
        public static string ResourceString2374() {
            return Cache[4367] ?? DecodeString(4367, 79405, 8);
        }
        public static string ResourceString2375() {
            return Cache[4368] ?? DecodeString(4368, 79413, 8);
        }
        public static string ResourceString2376() {
            return Cache[4369] ?? DecodeString(4369, 79421, 8);
        }
        public static string ResourceString2377() {
            return Cache[4370] ?? DecodeString(4370, 79429, 8);
        }
        public static string ResourceString2378() {
            return Cache[4371] ?? DecodeString(4371, 79437, 8);
        }
        public static string ResourceString2379() {
            return Cache[4372] ?? DecodeString(4372, 79445, 8);
        }
        public static string ResourceString2380() {
            return Cache[4373] ?? DecodeString(4373, 79453, 8);
        }
        public static string ResourceString2381() {
            return Cache[4374] ?? DecodeString(4374, 79461, 8);
        }
        public static string ResourceString2382() {
            return Cache[4375] ?? DecodeString(4375, 79469, 8);
        }
        public static string ResourceString2383() {
            return Cache[4376] ?? DecodeString(4376, 79477, 8);
        }
        public static string ResourceString2384() {
            return Cache[4377] ?? DecodeString(4377, 79485, 8);
        }
        public static string ResourceString2385() {
            return Cache[4378] ?? DecodeString(4378, 79493, 8);
        }
        public static string ResourceString2386() {
            return Cache[4379] ?? DecodeString(4379, 79501, 8);
        }
        public static string ResourceString2387() {
            return Cache[4380] ?? DecodeString(4380, 79509, 8);
        }
        public static string ResourceString2388() {
            return Cache[4381] ?? DecodeString(4381, 79517, 8);
        }
        public static string ResourceString2393() {
            return Cache[4382] ?? DecodeString(4382, 79525, 8);
        }
        public static string ResourceString2738() {
            return Cache[4383] ?? DecodeString(4383, 79533, 8);
        }
        public static string ResourceString2739() {
            return Cache[4384] ?? DecodeString(4384, 79541, 8);
        }
        public static string ResourceString2740() {
            return Cache[4385] ?? DecodeString(4385, 79549, 8);
        }
        public static string ResourceString2741() {
            return Cache[4386] ?? DecodeString(4386, 79557, 8);
        }
        public static string ResourceString2742() {
            return Cache[4387] ?? DecodeString(4387, 79565, 8);
        }
        public static string ResourceString2743() {
            return Cache[4388] ?? DecodeString(4388, 79573, 8);
        }
        public static string ResourceString2744() {
            return Cache[4389] ?? DecodeString(4389, 79581, 8);
        }
        public static string ResourceString2745() {
            return Cache[4390] ?? DecodeString(4390, 79589, 8);
        }
        public static string ResourceString2746() {
            return Cache[4391] ?? DecodeString(4391, 79597, 8);
        }
        public static string ResourceString2747() {
            return Cache[4392] ?? DecodeString(4392, 79605, 8);
        }
        public static string ResourceString2748() {
            return Cache[4393] ?? DecodeString(4393, 79613, 8);
        }
        public static string ResourceString2749() {
            return Cache[4394] ?? DecodeString(4394, 79621, 8);
        }
        public static string ResourceString2750() {
            return Cache[4395] ?? DecodeString(4395, 79629, 8);
        }
        public static string ResourceString2751() {
            return Cache[4396] ?? DecodeString(4396, 79637, 8);
        }
        public static string ResourceString2752() {
            return Cache[4397] ?? DecodeString(4397, 79645, 8);
        }
        public static string ResourceString2753() {
            return Cache[4398] ?? DecodeString(4398, 79653, 8);
        }
        public static string RestartConfirmKey() {
            return Cache[4399] ?? DecodeString(4399, 79661, 8);
        }
        public static string RideSuccessFileName() {
            return Cache[4400] ?? DecodeString(4400, 79669, 8);
        }
        public static string SameItemTextKey() {
            return Cache[4401] ?? DecodeString(4401, 79677, 8);
        }
        public static string SameSkillLevelKey() {
            return Cache[4402] ?? DecodeString(4402, 79685, 8);
        }
        public static string SeeButtonName() {
            return Cache[4403] ?? DecodeString(4403, 79693, 8);
        }
        public static string SeePetUiPath() {
            return Cache[4404] ?? DecodeString(4404, 79701, 8);
        }
        public static string SeePlayerInfoKey() {
            return Cache[4405] ?? DecodeString(4405, 79709, 8);
        }
        public static string SellBackTipKey() {
            return Cache[4406] ?? DecodeString(4406, 79717, 8);
        }
        public static string SexKeyPrefix() {
            return Cache[4407] ?? DecodeString(4407, 79725, 8);
        }
        public static string ShipExplorationSkillFile() {
            return Cache[4408] ?? DecodeString(4408, 79733, 8);
        }
        public static string ShipExplorationUpgradeFileName() {
            return Cache[4409] ?? DecodeString(4409, 79741, 8);
        }
        public static string ShortcutButtonFileName() {
            return Cache[4410] ?? DecodeString(4410, 79749, 8);
        }
        public static string ShortcutButtonPhoneFileName() {
            return Cache[4411] ?? DecodeString(4411, 79757, 8);
        }
        public static string ShowBasicAttributeKey() {
            return Cache[4412] ?? DecodeString(4412, 79765, 8);
        }
        public static string ShowDetailAttributeKey() {
            return Cache[4413] ?? DecodeString(4413, 79773, 8);
        }
        public static string SingFileName() {
            return Cache[4414] ?? DecodeString(4414, 79781, 8);
        }
        public static string SkillCaptionFormat() {
            return Cache[4415] ?? DecodeString(4415, 79789, 8);
        }
        public static string SkillCaptionKey() {
            return Cache[4416] ?? DecodeString(4416, 79797, 8);
        }
        public static string SkillCostFormatKey() {
            return Cache[4417] ?? DecodeString(4417, 79805, 8);
        }
        public static string SkillDescriptionKey() {
            return Cache[4418] ?? DecodeString(4418, 79813, 8);
        }
        public static string SkillLabel() {
            return Cache[4419] ?? DecodeString(4419, 79821, 8);
        }
        public static string SkillLevelItemKey() {
            return Cache[4420] ?? DecodeString(4420, 79829, 8);
        }
        public static string SkillList1() {
            return Cache[4421] ?? DecodeString(4421, 79837, 8);
        }
        public static string SkillList2() {
            return Cache[4422] ?? DecodeString(4422, 79845, 8);
        }
        public static string SkillList3() {
            return Cache[4423] ?? DecodeString(4423, 79853, 8);
        }
        public static string SkillList4() {
            return Cache[4424] ?? DecodeString(4424, 79861, 8);
        }
        public static string SkillList5() {
            return Cache[4425] ?? DecodeString(4425, 79869, 8);
        }
        public static string SkillNameItemKey() {
            return Cache[4426] ?? DecodeString(4426, 79877, 8);
        }
        public static string SkillNameKey() {
            return Cache[4427] ?? DecodeString(4427, 79885, 8);
        }
        public static string SkillNotFoundText() {
            return Cache[4428] ?? DecodeString(4428, 79893, 8);
        }
        public static string SkillNotifyItemKey() {
            return Cache[4429] ?? DecodeString(4429, 79901, 8);
        }
        public static string SkillOwnedKey() {
            return Cache[4430] ?? DecodeString(4430, 79909, 8);
        }
        public static string SkillSlotList() {
            return Cache[4431] ?? DecodeString(4431, 79917, 8);
        }
        public static string SkillStudyFileName() {
            return Cache[4432] ?? DecodeString(4432, 79925, 8);
        }
        public static string SlotCheckBox() {
            return Cache[4433] ?? DecodeString(4433, 79933, 8);
        }
        public static string Soul1CostLabel() {
            return Cache[4434] ?? DecodeString(4434, 79941, 8);
        }
        public static string Soul1CurrentFormatKey() {
            return Cache[4435] ?? DecodeString(4435, 79949, 8);
        }
        public static string Soul1CurrentLabel() {
            return Cache[4436] ?? DecodeString(4436, 79957, 8);
        }
        public static string Soul1LevelLabel() {
            return Cache[4437] ?? DecodeString(4437, 79965, 8);
        }
        public static string Soul1NextFormatKey() {
            return Cache[4438] ?? DecodeString(4438, 79973, 8);
        }
        public static string Soul1NextLabel() {
            return Cache[4439] ?? DecodeString(4439, 79981, 8);
        }
        public static string Soul1RequireLabel() {
            return Cache[4440] ?? DecodeString(4440, 79989, 8);
        }
        public static string Soul2CostLabel() {
            return Cache[4441] ?? DecodeString(4441, 79997, 8);
        }
        public static string Soul2CurrentFormatKey() {
            return Cache[4442] ?? DecodeString(4442, 80005, 8);
        }
        public static string Soul2CurrentLabel() {
            return Cache[4443] ?? DecodeString(4443, 80013, 8);
        }
        public static string Soul2LevelLabel() {
            return Cache[4444] ?? DecodeString(4444, 80021, 8);
        }
        public static string Soul2NextFormatKey() {
            return Cache[4445] ?? DecodeString(4445, 80029, 8);
        }
        public static string Soul2NextLabel() {
            return Cache[4446] ?? DecodeString(4446, 80037, 8);
        }
        public static string Soul2RequireLabel() {
            return Cache[4447] ?? DecodeString(4447, 80045, 8);
        }
        public static string Soul3CostLabel() {
            return Cache[4448] ?? DecodeString(4448, 80053, 8);
        }
        public static string Soul3CurrentFormatKey() {
            return Cache[4449] ?? DecodeString(4449, 80061, 8);
        }
        public static string Soul3CurrentLabel() {
            return Cache[4450] ?? DecodeString(4450, 80069, 8);
        }
        public static string Soul3LevelLabel() {
            return Cache[4451] ?? DecodeString(4451, 80077, 8);
        }
        public static string Soul3NextFormatKey() {
            return Cache[4452] ?? DecodeString(4452, 80085, 8);
        }
        public static string Soul3NextLabel() {
            return Cache[4453] ?? DecodeString(4453, 80093, 8);
        }
        public static string Soul3RequireLabel() {
            return Cache[4454] ?? DecodeString(4454, 80101, 8);
        }
        public static string Soul4CostLabel() {
            return Cache[4455] ?? DecodeString(4455, 80109, 8);
        }
        public static string Soul4CurrentFormatKey() {
            return Cache[4456] ?? DecodeString(4456, 80117, 8);
        }
        public static string Soul4CurrentLabel() {
            return Cache[4457] ?? DecodeString(4457, 80125, 8);
        }
        public static string Soul4LevelLabel() {
            return Cache[4458] ?? DecodeString(4458, 80133, 8);
        }
        public static string Soul4NextFormatKey() {
            return Cache[4459] ?? DecodeString(4459, 80141, 8);
        }
        public static string Soul4NextLabel() {
            return Cache[4460] ?? DecodeString(4460, 80149, 8);
        }
        public static string Soul4RequireLabel() {
            return Cache[4461] ?? DecodeString(4461, 80157, 8);
        }
        public static string SoulInlayConnector() {
            return Cache[4462] ?? DecodeString(4462, 80165, 8);
        }
        public static string SoulLevelFormatKey() {
            return Cache[4463] ?? DecodeString(4463, 80173, 8);
        }
        public static string SoulLevelMissingMessage() {
            return Cache[4464] ?? DecodeString(4464, 80181, 8);
        }
        public static string SoulRowMissingMessage() {
            return Cache[4465] ?? DecodeString(4465, 80189, 8);
        }
        public static string SoulStatFormat() {
            return Cache[4466] ?? DecodeString(4466, 80197, 8);
        }
        public static string SoulTransferFormat() {
            return Cache[4467] ?? DecodeString(4467, 80205, 8);
        }
        public static string SpellList() {
            return Cache[4468] ?? DecodeString(4468, 80213, 8);
        }
        public static string SpotAttrFormat() {
            return Cache[4469] ?? DecodeString(4469, 80221, 8);
        }
        public static string SpotTitleFormat() {
            return Cache[4470] ?? DecodeString(4470, 80229, 8);
        }
        public static string SpreadInAnimationName() {
            return Cache[4471] ?? DecodeString(4471, 80237, 8);
        }
        public static string SpreadOutAnimationName() {
            return Cache[4472] ?? DecodeString(4472, 80245, 8);
        }
        public static string SuccessNodeName() {
            return Cache[4473] ?? DecodeString(4473, 80253, 8);
        }
        public static string SystemTip() {
            return Cache[4474] ?? DecodeString(4474, 80261, 8);
        }
        public static string TargetPhonePrefabPath() {
            return Cache[4475] ?? DecodeString(4475, 80269, 8);
        }
        public static string TaskRouteFileName() {
            return Cache[4476] ?? DecodeString(4476, 80277, 8);
        }
        public static string TaskTypeNameKey() {
            return Cache[4477] ?? DecodeString(4477, 80285, 8);
        }
        public static string TimeDay() {
            return Cache[4478] ?? DecodeString(4478, 80293, 8);
        }
        public static string TimeHours() {
            return Cache[4479] ?? DecodeString(4479, 80301, 8);
        }
        public static string TimeLessZero() {
            return Cache[4480] ?? DecodeString(4480, 80309, 8);
        }
        public static string TimeMinutes() {
            return Cache[4481] ?? DecodeString(4481, 80317, 8);
        }
        public static string TimeSeconds() {
            return Cache[4482] ?? DecodeString(4482, 80325, 8);
        }
        public static string UIFocusDefaultObjName() {
            return Cache[4483] ?? DecodeString(4483, 80333, 8);
        }
        public static string UIFocusFileName() {
            return Cache[4484] ?? DecodeString(4484, 80341, 8);
        }
        public static string UIFocusLogPrefix() {
            return Cache[4485] ?? DecodeString(4485, 80349, 8);
        }
        public static string UIFocusLogSeparator() {
            return Cache[4486] ?? DecodeString(4486, 80357, 8);
        }
        public static string UnitText() {
            return Cache[4487] ?? DecodeString(4487, 80365, 8);
        }
        public static string UnknownSoulTextKey() {
            return Cache[4488] ?? DecodeString(4488, 80373, 8);
        }
        public static string UnlockedSprite() {
            return Cache[4489] ?? DecodeString(4489, 80381, 8);
        }
        public static string ValueReplaceFrom() {
            return Cache[4490] ?? DecodeString(4490, 80389, 8);
        }
        public static string ValueReplaceTo() {
            return Cache[4491] ?? DecodeString(4491, 80397, 8);
        }
        public static string VipActivityFileName() {
            return Cache[4492] ?? DecodeString(4492, 80405, 8);
        }
        public static string Vj() {
            return Cache[4493] ?? DecodeString(4493, 80413, 8);
        }
        public static string WM() {
            return Cache[4494] ?? DecodeString(4494, 80421, 8);
        }
        public static string WO() {
            return Cache[4495] ?? DecodeString(4495, 80429, 8);
        }
        public static string WP() {
            return Cache[4496] ?? DecodeString(4496, 80437, 8);
        }
        public static string WQ() {
            return Cache[4497] ?? DecodeString(4497, 80445, 8);
        }
        public static string Wg() {
            return Cache[4498] ?? DecodeString(4498, 80453, 8);
        }
        public static string WhiteColor() {
            return Cache[4499] ?? DecodeString(4499, 80461, 8);
        }
        public static string Wo() {
            return Cache[4500] ?? DecodeString(4500, 80469, 8);
        }
        public static string Wp() {
            return Cache[4501] ?? DecodeString(4501, 80477, 8);
        }
        public static string Wq() {
            return Cache[4502] ?? DecodeString(4502, 80485, 8);
        }
        public static string XM() {
            return Cache[4503] ?? DecodeString(4503, 80493, 8);
        }
        public static string XP() {
            return Cache[4504] ?? DecodeString(4504, 80501, 8);
        }
        public static string XQ() {
            return Cache[4505] ?? DecodeString(4505, 80509, 8);
        }
        public static string XR() {
            return Cache[4506] ?? DecodeString(4506, 80517, 8);
        }
        public static string XS() {
            return Cache[4507] ?? DecodeString(4507, 80525, 8);
        }
        public static string XT() {
            return Cache[4508] ?? DecodeString(4508, 80533, 8);
        }
        public static string XU() {
            return Cache[4509] ?? DecodeString(4509, 80541, 8);
        }
        public static string XW() {
            return Cache[4510] ?? DecodeString(4510, 80549, 8);
        }
        public static string Xp() {
            return Cache[4511] ?? DecodeString(4511, 80557, 8);
        }
        public static string Xq() {
            return Cache[4512] ?? DecodeString(4512, 80565, 8);
        }
        public static string Xr() {
            return Cache[4513] ?? DecodeString(4513, 80573, 8);
        }
        public static string Xs() {
            return Cache[4514] ?? DecodeString(4514, 80581, 8);
        }
        public static string Xt() {
            return Cache[4515] ?? DecodeString(4515, 80589, 8);
        }
        public static string aAY() {
            return Cache[4516] ?? DecodeString(4516, 80597, 8);
        }
        public static string aAx() {
            return Cache[4517] ?? DecodeString(4517, 80605, 8);
        }
        public static string aAy() {
            return Cache[4518] ?? DecodeString(4518, 80613, 8);
        }
        public static string aBA() {
            return Cache[4519] ?? DecodeString(4519, 80621, 8);
        }
        public static string aBO() {
            return Cache[4520] ?? DecodeString(4520, 80629, 8);
        }
        public static string aBa() {
            return Cache[4521] ?? DecodeString(4521, 80637, 8);
        }
        public static string aBn() {
            return Cache[4522] ?? DecodeString(4522, 80645, 8);
        }
        public static string aCM() {
            return Cache[4523] ?? DecodeString(4523, 80653, 8);
        }
        public static string aDF() {
            return Cache[4524] ?? DecodeString(4524, 80661, 8);
        }
        public static string aET() {
            return Cache[4525] ?? DecodeString(4525, 80669, 8);
        }
        public static string aEU() {
            return Cache[4526] ?? DecodeString(4526, 80677, 8);
        }
        public static string aEV() {
            return Cache[4527] ?? DecodeString(4527, 80685, 8);
        }
        public static string aEW() {
            return Cache[4528] ?? DecodeString(4528, 80693, 8);
        }
        public static string aEX() {
            return Cache[4529] ?? DecodeString(4529, 80701, 8);
        }
        public static string aEt() {
            return Cache[4530] ?? DecodeString(4530, 80709, 8);
        }
        public static string aEu() {
            return Cache[4531] ?? DecodeString(4531, 80717, 8);
        }
        public static string aEv() {
            return Cache[4532] ?? DecodeString(4532, 80725, 8);
        }
        public static string aEw() {
            return Cache[4533] ?? DecodeString(4533, 80733, 8);
        }
        public static string aaL() {
            return Cache[4534] ?? DecodeString(4534, 80741, 8);
        }
        public static string aaM() {
            return Cache[4535] ?? DecodeString(4535, 80749, 8);
        }
        public static string aaN() {
            return Cache[4536] ?? DecodeString(4536, 80757, 8);
        }
        public static string aaO() {
            return Cache[4537] ?? DecodeString(4537, 80765, 8);
        }
        public static string aaP() {
            return Cache[4538] ?? DecodeString(4538, 80773, 8);
        }
        public static string aaQ() {
            return Cache[4539] ?? DecodeString(4539, 80781, 8);
        }
        public static string aaR() {
            return Cache[4540] ?? DecodeString(4540, 80789, 8);
        }
        public static string aaS() {
            return Cache[4541] ?? DecodeString(4541, 80797, 8);
        }
        public static string aaV() {
            return Cache[4542] ?? DecodeString(4542, 80805, 8);
        }
        public static string aaW() {
            return Cache[4543] ?? DecodeString(4543, 80813, 8);
        }
        public static string aaX() {
            return Cache[4544] ?? DecodeString(4544, 80821, 8);
        }
        public static string aaY() {
            return Cache[4545] ?? DecodeString(4545, 80829, 8);
        }
        public static string aak() {
            return Cache[4546] ?? DecodeString(4546, 80837, 8);
        }
        public static string aal() {
            return Cache[4547] ?? DecodeString(4547, 80845, 8);
        }
        public static string aam() {
            return Cache[4548] ?? DecodeString(4548, 80853, 8);
        }
        public static string aan() {
            return Cache[4549] ?? DecodeString(4549, 80861, 8);
        }
        public static string aao() {
            return Cache[4550] ?? DecodeString(4550, 80869, 8);
        }
        public static string aap() {
            return Cache[4551] ?? DecodeString(4551, 80877, 8);
        }
        public static string aaq() {
            return Cache[4552] ?? DecodeString(4552, 80885, 8);
        }
        public static string aar() {
            return Cache[4553] ?? DecodeString(4553, 80893, 8);
        }
        public static string aas() {
            return Cache[4554] ?? DecodeString(4554, 80901, 8);
        }
        public static string aau() {
            return Cache[4555] ?? DecodeString(4555, 80909, 8);
        }
        public static string aav() {
            return Cache[4556] ?? DecodeString(4556, 80917, 8);
        }
        public static string aaw() {
            return Cache[4557] ?? DecodeString(4557, 80925, 8);
        }
        public static string aax() {
            return Cache[4558] ?? DecodeString(4558, 80933, 8);
        }
        public static string afH() {
            return Cache[4559] ?? DecodeString(4559, 80941, 8);
        }
        public static string afI() {
            return Cache[4560] ?? DecodeString(4560, 80949, 8);
        }
        public static string afJ() {
            return Cache[4561] ?? DecodeString(4561, 80957, 8);
        }
        public static string afK() {
            return Cache[4562] ?? DecodeString(4562, 80965, 8);
        }
        public static string afS() {
            return Cache[4563] ?? DecodeString(4563, 80973, 8);
        }
        public static string afT() {
            return Cache[4564] ?? DecodeString(4564, 80981, 8);
        }
        public static string afg() {
            return Cache[4565] ?? DecodeString(4565, 80989, 8);
        }
        public static string afh() {
            return Cache[4566] ?? DecodeString(4566, 80997, 8);
        }
        public static string afi() {
            return Cache[4567] ?? DecodeString(4567, 81005, 8);
        }
        public static string afj() {
            return Cache[4568] ?? DecodeString(4568, 81013, 8);
        }
        public static string afs() {
            return Cache[4569] ?? DecodeString(4569, 81021, 8);
        }
        public static string aft() {
            return Cache[4570] ?? DecodeString(4570, 81029, 8);
        }
        public static string fY() {
            return Cache[4571] ?? DecodeString(4571, 81037, 8);
        }
        public static string ox() {
            return Cache[4572] ?? DecodeString(4572, 81045, 8);
        }
        public static string uM() {
            return Cache[4573] ?? DecodeString(4573, 81053, 8);
        }
        public static string uN() {
            return Cache[4574] ?? DecodeString(4574, 81061, 8);
        }
        public static string uO() {
            return Cache[4575] ?? DecodeString(4575, 81069, 8);
        }
        public static string uQ() {
            return Cache[4576] ?? DecodeString(4576, 81077, 8);
        }
        public static string uR() {
            return Cache[4577] ?? DecodeString(4577, 81085, 8);
        }
        public static string un() {
            return Cache[4578] ?? DecodeString(4578, 81093, 8);
        }
        public static string uw() {
            return Cache[4579] ?? DecodeString(4579, 81101, 8);
        }
        public static string vB() {
            return Cache[4580] ?? DecodeString(4580, 81109, 8);
        }
        public static string wH() {
            return Cache[4581] ?? DecodeString(4581, 81117, 8);
        }
        public static string wT() {
            return Cache[4582] ?? DecodeString(4582, 81125, 8);
        }
        public static string wU() {
            return Cache[4583] ?? DecodeString(4583, 81133, 8);
        }
        public static string ws() {
            return Cache[4584] ?? DecodeString(4584, 81141, 8);
        }
        public static string wt() {
            return Cache[4585] ?? DecodeString(4585, 81149, 8);
        }
        public static string wu() {
            return Cache[4586] ?? DecodeString(4586, 81157, 8);
        }
        public static string xH() {
            return Cache[4587] ?? DecodeString(4587, 81165, 8);
        }
        public static string yN() {
            return Cache[4588] ?? DecodeString(4588, 81173, 8);
        }
        public static string PowerAwardNameLabel() {
            return Cache[4589] ?? DecodeString(4589, 81181, 8);
        }
        public static string PowerAwardNumLabel() {
            return Cache[4590] ?? DecodeString(4590, 81189, 8);
        }
        public static string ElementTypeName0() {
            return Cache[4591] ?? DecodeString(4591, 81197, 8);
        }
        public static string ElementTypeName1() {
            return Cache[4592] ?? DecodeString(4592, 81205, 8);
        }
        public static string ElementTypeName2() {
            return Cache[4593] ?? DecodeString(4593, 81213, 8);
        }
        public static string ElementTypeName3() {
            return Cache[4594] ?? DecodeString(4594, 81221, 8);
        }
        public static string ElementTypeName4() {
            return Cache[4595] ?? DecodeString(4595, 81229, 8);
        }
        public static string ElementTypeName5() {
            return Cache[4596] ?? DecodeString(4596, 81237, 8);
        }
        public static string EquipSlotName0() {
            return Cache[4597] ?? DecodeString(4597, 81245, 8);
        }
        public static string EquipSlotName1() {
            return Cache[4598] ?? DecodeString(4598, 81253, 8);
        }
        public static string EquipSlotName2() {
            return Cache[4599] ?? DecodeString(4599, 81261, 8);
        }
        public static string EquipSlotName3() {
            return Cache[4600] ?? DecodeString(4600, 81269, 8);
        }
        public static string EquipSlotName4() {
            return Cache[4601] ?? DecodeString(4601, 81277, 8);
        }
        public static string EquipSlotName5() {
            return Cache[4602] ?? DecodeString(4602, 81285, 8);
        }
        public static string EquipSlotName6() {
            return Cache[4603] ?? DecodeString(4603, 81293, 8);
        }
        public static string EquipSlotName7() {
            return Cache[4604] ?? DecodeString(4604, 81301, 8);
        }
        public static string EquipSlotName8() {
            return Cache[4605] ?? DecodeString(4605, 81309, 8);
        }
        public static string EquipSlotName9() {
            return Cache[4606] ?? DecodeString(4606, 81317, 8);
        }
        public static string EquipSlotName10() {
            return Cache[4607] ?? DecodeString(4607, 81325, 8);
        }
        public static string EquipSlotName11() {
            return Cache[4608] ?? DecodeString(4608, 81333, 8);
        }
        public static string EquipSlotName12() {
            return Cache[4609] ?? DecodeString(4609, 81341, 8);
        }
        public static string EquipSlotName13() {
            return Cache[4610] ?? DecodeString(4610, 81349, 8);
        }
        public static string EquipSlotName14() {
            return Cache[4611] ?? DecodeString(4611, 81357, 8);
        }
        public static string RoleAttrName0() {
            return Cache[4612] ?? DecodeString(4612, 81365, 8);
        }
        public static string RoleAttrName1() {
            return Cache[4613] ?? DecodeString(4613, 81373, 8);
        }
        public static string RoleAttrName2() {
            return Cache[4614] ?? DecodeString(4614, 81381, 8);
        }
        public static string RoleAttrName3() {
            return Cache[4615] ?? DecodeString(4615, 81389, 8);
        }
        public static string RoleAttrName4() {
            return Cache[4616] ?? DecodeString(4616, 81397, 8);
        }
        public static string RoleAttrName5() {
            return Cache[4617] ?? DecodeString(4617, 81405, 8);
        }
        public static string RoleAttrName6() {
            return Cache[4618] ?? DecodeString(4618, 81413, 8);
        }
        public static string RoleAttrName7() {
            return Cache[4619] ?? DecodeString(4619, 81421, 8);
        }
        public static string RoleAttrName8() {
            return Cache[4620] ?? DecodeString(4620, 81429, 8);
        }
        public static string RoleAttrName9() {
            return Cache[4621] ?? DecodeString(4621, 81437, 8);
        }
        public static string RoleAttrName10() {
            return Cache[4622] ?? DecodeString(4622, 81445, 8);
        }
        public static string PetQualityName0() {
            return Cache[4623] ?? DecodeString(4623, 81453, 8);
        }
        public static string PetQualityName1() {
            return Cache[4624] ?? DecodeString(4624, 81461, 8);
        }
        public static string PetQualityName2() {
            return Cache[4625] ?? DecodeString(4625, 81469, 8);
        }
        public static string PetQualityName3() {
            return Cache[4626] ?? DecodeString(4626, 81477, 8);
        }
        public static string PetQualityName4() {
            return Cache[4627] ?? DecodeString(4627, 81485, 8);
        }
        public static string PetCharacterName0() {
            return Cache[4628] ?? DecodeString(4628, 81493, 8);
        }
        public static string PetCharacterName1() {
            return Cache[4629] ?? DecodeString(4629, 81501, 8);
        }
        public static string PetCharacterName2() {
            return Cache[4630] ?? DecodeString(4630, 81509, 8);
        }
        public static string PetCharacterName3() {
            return Cache[4631] ?? DecodeString(4631, 81517, 8);
        }
        public static string PetCharacterName4() {
            return Cache[4632] ?? DecodeString(4632, 81525, 8);
        }
        public static string PetCharacterName5() {
            return Cache[4633] ?? DecodeString(4633, 81533, 8);
        }
        public static string StarMaterialIcon() {
            return Cache[4634] ?? DecodeString(4634, 81541, 8);
        }
        public static string StarMaterialName() {
            return Cache[4635] ?? DecodeString(4635, 81549, 8);
        }
        public static string PetSkillFromIcon0() {
            return Cache[4636] ?? DecodeString(4636, 81557, 8);
        }
        public static string PetSkillFromIcon1() {
            return Cache[4637] ?? DecodeString(4637, 81565, 8);
        }
        public static string PetSkillFromIcon2() {
            return Cache[4638] ?? DecodeString(4638, 81573, 8);
        }
        public static string PetSkillFromIcon3() {
            return Cache[4639] ?? DecodeString(4639, 81581, 8);
        }
        public static string PetSkillFromIcon4() {
            return Cache[4640] ?? DecodeString(4640, 81589, 8);
        }
        public static string PetSkillFromIcon5() {
            return Cache[4641] ?? DecodeString(4641, 81597, 8);
        }
        public static string PetSkillFromIcon6() {
            return Cache[4642] ?? DecodeString(4642, 81605, 8);
        }
    }
}
