/*
 * Provides three helpers on the map security panel. The first turns a decimal code-point string
 * into an integer character code, using the m_unicodeToAscii table, which is built on the first
 * call and only read after that. The second decides, from the devices in an area that are
 * connected to the panel, whether smartkey and blocklock user programming may be offered. The
 * third copies the keypad's custom image from KeypadCustomImagePath into an output folder as a
 * bitmap. The three methods are independent and can be called in any order. The image writer
 * reports failures only through m_Logger and never to its caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;
using log4net;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class is a cross-cutting representative for a map Panel
    /// </summary>
    public partial class MapSecurityPanel : UserStorage, IValidatable, ITimeStampable
    {
        /// <summary>
        /// Replaces the unicode with ASCII.Takes input in the form a unicode character and returns the ascii of the corresponding Alphabet.
        /// </summary>
        /// <param name="unicode">The unicode.</param>
        /// <returns></returns>
        public virtual int ReplaceUnicodeWithASCII(string unicode)
        {
            // Stays 0 unless the table holds an entry for the input and that entry parses, so 0 is
            // the result for any code point without an entry.
            int ascii = 0;
            // The empty string marks "no entry found", and the check after the lookup relies on
            // that marker to skip parsing.
            string val = string.Empty;
            // The table is filled only while it is empty, so the long run of Add calls executes on
            // the first call for an instance and is skipped on every later call. Keys and values
            // are decimal numbers stored as text, so callers must pass the code point as decimal
            // text such as "192", not the character itself.
            if (this.m_unicodeToAscii.Keys.Count == 0)
            {
                // Each Add pairs a decimal code-point key with a decimal result code, e.g. "192"
                // with "65". The numbering has gaps: "247" and "248" are skipped between "246" and
                // "249", and "254" is skipped between "253" and "255". An input in such a gap
                // finds no entry and returns 0.
                this.m_unicodeToAscii.Add("192", "65"); this.m_unicodeToAscii.Add("193", "65"); this.m_unicodeToAscii.Add("194", "65"); this.m_unicodeToAscii.Add("195", "65"); this.m_unicodeToAscii.Add("196", "65"); this.m_unicodeToAscii.Add("197", "65"); this.m_unicodeToAscii.Add("198", "65"); this.m_unicodeToAscii.Add("199", "67");
                this.m_unicodeToAscii.Add("200", "69"); this.m_unicodeToAscii.Add("201", "69"); this.m_unicodeToAscii.Add("202", "69"); this.m_unicodeToAscii.Add("203", "69"); this.m_unicodeToAscii.Add("204", "73"); this.m_unicodeToAscii.Add("205", "73"); this.m_unicodeToAscii.Add("206", "73"); this.m_unicodeToAscii.Add("207", "73");
                this.m_unicodeToAscii.Add("208", "68"); this.m_unicodeToAscii.Add("209", "78"); this.m_unicodeToAscii.Add("210", "79"); this.m_unicodeToAscii.Add("211", "79"); this.m_unicodeToAscii.Add("212", "79"); this.m_unicodeToAscii.Add("213", "79"); this.m_unicodeToAscii.Add("214", "79"); this.m_unicodeToAscii.Add("215", "44");
                this.m_unicodeToAscii.Add("216", "111"); this.m_unicodeToAscii.Add("217", "85"); this.m_unicodeToAscii.Add("218", "85"); this.m_unicodeToAscii.Add("219", "85"); this.m_unicodeToAscii.Add("220", "85"); this.m_unicodeToAscii.Add("221", "89"); this.m_unicodeToAscii.Add("222", "44"); this.m_unicodeToAscii.Add("223", "115");
                this.m_unicodeToAscii.Add("224", "97"); this.m_unicodeToAscii.Add("225", "97"); this.m_unicodeToAscii.Add("226", "97"); this.m_unicodeToAscii.Add("227", "97"); this.m_unicodeToAscii.Add("228", "97"); this.m_unicodeToAscii.Add("229", "97"); this.m_unicodeToAscii.Add("230", "97"); this.m_unicodeToAscii.Add("231", "99");
                this.m_unicodeToAscii.Add("232", "101"); this.m_unicodeToAscii.Add("233", "101"); this.m_unicodeToAscii.Add("234", "101"); this.m_unicodeToAscii.Add("235", "101"); this.m_unicodeToAscii.Add("236", "105"); this.m_unicodeToAscii.Add("237", "105"); this.m_unicodeToAscii.Add("238", "105"); this.m_unicodeToAscii.Add("239", "105");
                this.m_unicodeToAscii.Add("240", "111"); this.m_unicodeToAscii.Add("241", "110"); this.m_unicodeToAscii.Add("242", "111"); this.m_unicodeToAscii.Add("243", "111"); this.m_unicodeToAscii.Add("244", "111"); this.m_unicodeToAscii.Add("245", "111"); this.m_unicodeToAscii.Add("246", "111"); this.m_unicodeToAscii.Add("249", "117");
                // Keys continue past 255 in the same key and value format, so the lookup treats
                // higher code points exactly like the lower ones.
                this.m_unicodeToAscii.Add("250", "117"); this.m_unicodeToAscii.Add("251", "117"); this.m_unicodeToAscii.Add("252", "117"); this.m_unicodeToAscii.Add("253", "121"); this.m_unicodeToAscii.Add("255", "121"); this.m_unicodeToAscii.Add("256", "65"); this.m_unicodeToAscii.Add("257", "97"); this.m_unicodeToAscii.Add("258", "65");
                this.m_unicodeToAscii.Add("259", "97"); this.m_unicodeToAscii.Add("260", "65"); this.m_unicodeToAscii.Add("261", "97"); this.m_unicodeToAscii.Add("262", "67"); this.m_unicodeToAscii.Add("263", "99"); this.m_unicodeToAscii.Add("264", "67"); this.m_unicodeToAscii.Add("265", "99"); this.m_unicodeToAscii.Add("266", "67");
                this.m_unicodeToAscii.Add("267", "99"); this.m_unicodeToAscii.Add("268", "67"); this.m_unicodeToAscii.Add("269", "99"); this.m_unicodeToAscii.Add("270", "68"); this.m_unicodeToAscii.Add("271", "100"); this.m_unicodeToAscii.Add("272", "68"); this.m_unicodeToAscii.Add("273", "100"); this.m_unicodeToAscii.Add("274", "69");
                this.m_unicodeToAscii.Add("275", "101"); this.m_unicodeToAscii.Add("276", "69"); this.m_unicodeToAscii.Add("277", "101"); this.m_unicodeToAscii.Add("278", "69"); this.m_unicodeToAscii.Add("279", "101"); this.m_unicodeToAscii.Add("280", "69"); this.m_unicodeToAscii.Add("281", "101"); this.m_unicodeToAscii.Add("282", "69");
                this.m_unicodeToAscii.Add("283", "101"); this.m_unicodeToAscii.Add("284", "71"); this.m_unicodeToAscii.Add("285", "103"); this.m_unicodeToAscii.Add("286", "71"); this.m_unicodeToAscii.Add("287", "103"); this.m_unicodeToAscii.Add("288", "71"); this.m_unicodeToAscii.Add("289", "103"); this.m_unicodeToAscii.Add("290", "71");
                this.m_unicodeToAscii.Add("291", "103"); this.m_unicodeToAscii.Add("292", "72"); this.m_unicodeToAscii.Add("293", "104"); this.m_unicodeToAscii.Add("294", "72"); this.m_unicodeToAscii.Add("295", "104"); this.m_unicodeToAscii.Add("296", "73"); this.m_unicodeToAscii.Add("297", "105"); this.m_unicodeToAscii.Add("298", "73");
                this.m_unicodeToAscii.Add("299", "105"); this.m_unicodeToAscii.Add("300", "73"); this.m_unicodeToAscii.Add("301", "105"); this.m_unicodeToAscii.Add("302", "73"); this.m_unicodeToAscii.Add("303", "105"); this.m_unicodeToAscii.Add("304", "73"); this.m_unicodeToAscii.Add("305", "105"); this.m_unicodeToAscii.Add("308", "74");
                this.m_unicodeToAscii.Add("309", "106"); this.m_unicodeToAscii.Add("310", "75"); this.m_unicodeToAscii.Add("311", "107"); this.m_unicodeToAscii.Add("312", "107"); this.m_unicodeToAscii.Add("313", "76"); this.m_unicodeToAscii.Add("314", "108"); this.m_unicodeToAscii.Add("315", "76"); this.m_unicodeToAscii.Add("316", "108");
                this.m_unicodeToAscii.Add("317", "76"); this.m_unicodeToAscii.Add("318", "108"); this.m_unicodeToAscii.Add("319", "76"); this.m_unicodeToAscii.Add("320", "108"); this.m_unicodeToAscii.Add("321", "76"); this.m_unicodeToAscii.Add("322", "108"); this.m_unicodeToAscii.Add("323", "78"); this.m_unicodeToAscii.Add("324", "110");
                this.m_unicodeToAscii.Add("325", "78"); this.m_unicodeToAscii.Add("326", "110"); this.m_unicodeToAscii.Add("327", "78"); this.m_unicodeToAscii.Add("328", "110"); this.m_unicodeToAscii.Add("329", "110"); this.m_unicodeToAscii.Add("330", "78"); this.m_unicodeToAscii.Add("331", "110"); this.m_unicodeToAscii.Add("332", "79");
                this.m_unicodeToAscii.Add("333", "111"); this.m_unicodeToAscii.Add("334", "79"); this.m_unicodeToAscii.Add("335", "111"); this.m_unicodeToAscii.Add("336", "79"); this.m_unicodeToAscii.Add("337", "111"); this.m_unicodeToAscii.Add("338", "79"); this.m_unicodeToAscii.Add("339", "111"); this.m_unicodeToAscii.Add("340", "82");
                this.m_unicodeToAscii.Add("341", "114"); this.m_unicodeToAscii.Add("342", "82"); this.m_unicodeToAscii.Add("343", "114"); this.m_unicodeToAscii.Add("344", "82"); this.m_unicodeToAscii.Add("345", "114"); this.m_unicodeToAscii.Add("346", "83"); this.m_unicodeToAscii.Add("347", "115"); this.m_unicodeToAscii.Add("348", "83");
                this.m_unicodeToAscii.Add("349", "115"); this.m_unicodeToAscii.Add("350", "83"); this.m_unicodeToAscii.Add("351", "115"); this.m_unicodeToAscii.Add("352", "83"); this.m_unicodeToAscii.Add("353", "115"); this.m_unicodeToAscii.Add("354", "84"); this.m_unicodeToAscii.Add("355", "116"); this.m_unicodeToAscii.Add("356", "84");
                this.m_unicodeToAscii.Add("357", "116"); this.m_unicodeToAscii.Add("358", "84"); this.m_unicodeToAscii.Add("359", "116"); this.m_unicodeToAscii.Add("360", "85"); this.m_unicodeToAscii.Add("361", "117"); this.m_unicodeToAscii.Add("362", "85"); this.m_unicodeToAscii.Add("363", "117"); this.m_unicodeToAscii.Add("364", "85");
                this.m_unicodeToAscii.Add("365", "117"); this.m_unicodeToAscii.Add("366", "85"); this.m_unicodeToAscii.Add("367", "117"); this.m_unicodeToAscii.Add("368", "85"); this.m_unicodeToAscii.Add("369", "117"); this.m_unicodeToAscii.Add("370", "85"); this.m_unicodeToAscii.Add("371", "117"); this.m_unicodeToAscii.Add("372", "87");
                this.m_unicodeToAscii.Add("373", "119"); this.m_unicodeToAscii.Add("374", "89"); this.m_unicodeToAscii.Add("375", "121"); this.m_unicodeToAscii.Add("376", "89"); this.m_unicodeToAscii.Add("377", "90"); this.m_unicodeToAscii.Add("378", "122"); this.m_unicodeToAscii.Add("379", "90"); this.m_unicodeToAscii.Add("380", "122");
                this.m_unicodeToAscii.Add("381", "90"); this.m_unicodeToAscii.Add("382", "122"); this.m_unicodeToAscii.Add("383", "102"); this.m_unicodeToAscii.Add("384", "98"); this.m_unicodeToAscii.Add("385", "66"); this.m_unicodeToAscii.Add("386", "98"); this.m_unicodeToAscii.Add("387", "98"); this.m_unicodeToAscii.Add("388", "98");
                this.m_unicodeToAscii.Add("389", "98"); this.m_unicodeToAscii.Add("391", "67"); this.m_unicodeToAscii.Add("392", "99"); this.m_unicodeToAscii.Add("393", "68"); this.m_unicodeToAscii.Add("394", "68"); this.m_unicodeToAscii.Add("400", "69"); this.m_unicodeToAscii.Add("401", "70"); this.m_unicodeToAscii.Add("402", "102");
                this.m_unicodeToAscii.Add("403", "71"); this.m_unicodeToAscii.Add("408", "75"); this.m_unicodeToAscii.Add("409", "107"); this.m_unicodeToAscii.Add("413", "78"); this.m_unicodeToAscii.Add("414", "110"); this.m_unicodeToAscii.Add("415", "79"); this.m_unicodeToAscii.Add("416", "79"); this.m_unicodeToAscii.Add("417", "111");
                this.m_unicodeToAscii.Add("420", "80"); this.m_unicodeToAscii.Add("422", "82"); this.m_unicodeToAscii.Add("427", "116"); this.m_unicodeToAscii.Add("428", "84"); this.m_unicodeToAscii.Add("430", "84"); this.m_unicodeToAscii.Add("431", "85"); this.m_unicodeToAscii.Add("432", "117"); this.m_unicodeToAscii.Add("433", "85");
                this.m_unicodeToAscii.Add("434", "85"); this.m_unicodeToAscii.Add("435", "89"); this.m_unicodeToAscii.Add("436", "121"); this.m_unicodeToAscii.Add("437", "90"); this.m_unicodeToAscii.Add("438", "122"); this.m_unicodeToAscii.Add("461", "65"); this.m_unicodeToAscii.Add("462", "97"); this.m_unicodeToAscii.Add("463", "73");
                this.m_unicodeToAscii.Add("464", "105"); this.m_unicodeToAscii.Add("465", "79"); this.m_unicodeToAscii.Add("466", "111"); this.m_unicodeToAscii.Add("467", "85"); this.m_unicodeToAscii.Add("468", "117"); this.m_unicodeToAscii.Add("469", "85"); this.m_unicodeToAscii.Add("470", "117"); this.m_unicodeToAscii.Add("471", "85");
                this.m_unicodeToAscii.Add("472", "117"); this.m_unicodeToAscii.Add("473", "85"); this.m_unicodeToAscii.Add("474", "117"); this.m_unicodeToAscii.Add("475", "85"); this.m_unicodeToAscii.Add("476", "117"); this.m_unicodeToAscii.Add("478", "65"); this.m_unicodeToAscii.Add("479", "97"); this.m_unicodeToAscii.Add("480", "65");
                this.m_unicodeToAscii.Add("481", "97"); this.m_unicodeToAscii.Add("482", "65"); this.m_unicodeToAscii.Add("483", "97"); this.m_unicodeToAscii.Add("484", "71"); this.m_unicodeToAscii.Add("485", "103"); this.m_unicodeToAscii.Add("486", "75"); this.m_unicodeToAscii.Add("487", "107"); this.m_unicodeToAscii.Add("488", "75");
                this.m_unicodeToAscii.Add("489", "107"); this.m_unicodeToAscii.Add("490", "79"); this.m_unicodeToAscii.Add("491", "111"); this.m_unicodeToAscii.Add("492", "79"); this.m_unicodeToAscii.Add("493", "111"); this.m_unicodeToAscii.Add("496", "74"); this.m_unicodeToAscii.Add("500", "71"); this.m_unicodeToAscii.Add("501", "103");
                this.m_unicodeToAscii.Add("504", "78"); this.m_unicodeToAscii.Add("505", "110"); this.m_unicodeToAscii.Add("506", "65"); this.m_unicodeToAscii.Add("507", "97"); this.m_unicodeToAscii.Add("508", "65"); this.m_unicodeToAscii.Add("509", "97"); this.m_unicodeToAscii.Add("510", "79"); this.m_unicodeToAscii.Add("511", "111");
                this.m_unicodeToAscii.Add("512", "65"); this.m_unicodeToAscii.Add("513", "97"); this.m_unicodeToAscii.Add("514", "65"); this.m_unicodeToAscii.Add("515", "97"); this.m_unicodeToAscii.Add("516", "69"); this.m_unicodeToAscii.Add("517", "101"); this.m_unicodeToAscii.Add("518", "69"); this.m_unicodeToAscii.Add("519", "101");
                this.m_unicodeToAscii.Add("520", "73"); this.m_unicodeToAscii.Add("521", "105"); this.m_unicodeToAscii.Add("522", "73"); this.m_unicodeToAscii.Add("523", "105"); this.m_unicodeToAscii.Add("524", "79"); this.m_unicodeToAscii.Add("525", "111"); this.m_unicodeToAscii.Add("526", "79"); this.m_unicodeToAscii.Add("527", "111");
                this.m_unicodeToAscii.Add("528", "82"); this.m_unicodeToAscii.Add("529", "114"); this.m_unicodeToAscii.Add("530", "82"); this.m_unicodeToAscii.Add("531", "114"); this.m_unicodeToAscii.Add("532", "85"); this.m_unicodeToAscii.Add("533", "117"); this.m_unicodeToAscii.Add("534", "85"); this.m_unicodeToAscii.Add("535", "117");
                this.m_unicodeToAscii.Add("536", "83"); this.m_unicodeToAscii.Add("537", "115"); this.m_unicodeToAscii.Add("538", "84"); this.m_unicodeToAscii.Add("539", "116"); this.m_unicodeToAscii.Add("542", "72"); this.m_unicodeToAscii.Add("543", "104"); this.m_unicodeToAscii.Add("545", "100"); this.m_unicodeToAscii.Add("548", "90");
                this.m_unicodeToAscii.Add("549", "122"); this.m_unicodeToAscii.Add("550", "65"); this.m_unicodeToAscii.Add("551", "97"); this.m_unicodeToAscii.Add("552", "69"); this.m_unicodeToAscii.Add("553", "101"); this.m_unicodeToAscii.Add("554", "79"); this.m_unicodeToAscii.Add("555", "111"); this.m_unicodeToAscii.Add("556", "79");
                this.m_unicodeToAscii.Add("557", "111"); this.m_unicodeToAscii.Add("558", "79"); this.m_unicodeToAscii.Add("559", "111"); this.m_unicodeToAscii.Add("560", "79"); this.m_unicodeToAscii.Add("561", "111"); this.m_unicodeToAscii.Add("562", "89"); this.m_unicodeToAscii.Add("563", "121"); this.m_unicodeToAscii.Add("564", "108");
                this.m_unicodeToAscii.Add("565", "110"); this.m_unicodeToAscii.Add("566", "116"); this.m_unicodeToAscii.Add("570", "65"); this.m_unicodeToAscii.Add("571", "67"); this.m_unicodeToAscii.Add("572", "99"); this.m_unicodeToAscii.Add("573", "76"); this.m_unicodeToAscii.Add("574", "84"); this.m_unicodeToAscii.Add("575", "115");
                this.m_unicodeToAscii.Add("576", "122"); this.m_unicodeToAscii.Add("579", "66"); this.m_unicodeToAscii.Add("580", "85"); this.m_unicodeToAscii.Add("582", "69"); this.m_unicodeToAscii.Add("583", "101"); this.m_unicodeToAscii.Add("584", "74"); this.m_unicodeToAscii.Add("585", "106"); this.m_unicodeToAscii.Add("586", "81");
                this.m_unicodeToAscii.Add("587", "113"); this.m_unicodeToAscii.Add("588", "82"); this.m_unicodeToAscii.Add("589", "114"); this.m_unicodeToAscii.Add("590", "89"); this.m_unicodeToAscii.Add("591", "121"); this.m_unicodeToAscii.Add("593", "97"); this.m_unicodeToAscii.Add("594", "97"); this.m_unicodeToAscii.Add("595", "98");
                this.m_unicodeToAscii.Add("598", "100"); this.m_unicodeToAscii.Add("599", "100"); this.m_unicodeToAscii.Add("607", "74"); this.m_unicodeToAscii.Add("608", "103"); this.m_unicodeToAscii.Add("609", "71"); this.m_unicodeToAscii.Add("610", "71"); this.m_unicodeToAscii.Add("614", "104");
                this.m_unicodeToAscii.Add("615", "104"); this.m_unicodeToAscii.Add("616", "105"); this.m_unicodeToAscii.Add("619", "108"); this.m_unicodeToAscii.Add("620", "108"); this.m_unicodeToAscii.Add("621", "108"); this.m_unicodeToAscii.Add("623", "119"); this.m_unicodeToAscii.Add("624", "119");
                this.m_unicodeToAscii.Add("625", "109"); this.m_unicodeToAscii.Add("626", "110"); this.m_unicodeToAscii.Add("627", "110"); this.m_unicodeToAscii.Add("628", "78"); this.m_unicodeToAscii.Add("629", "111"); this.m_unicodeToAscii.Add("630", "111"); this.m_unicodeToAscii.Add("640", "82"); this.m_unicodeToAscii.Add("649", "117");
                this.m_unicodeToAscii.Add("650", "118"); this.m_unicodeToAscii.Add("651", "119"); this.m_unicodeToAscii.Add("655", "89"); this.m_unicodeToAscii.Add("656", "122"); this.m_unicodeToAscii.Add("657", "122"); this.m_unicodeToAscii.Add("658", "122"); this.m_unicodeToAscii.Add("659", "122");
                this.m_unicodeToAscii.Add("665", "66"); this.m_unicodeToAscii.Add("667", "116"); this.m_unicodeToAscii.Add("668", "72"); this.m_unicodeToAscii.Add("669", "106"); this.m_unicodeToAscii.Add("671", "76"); this.m_unicodeToAscii.Add("672", "113"); this.m_unicodeToAscii.Add("688", "104"); this.m_unicodeToAscii.Add("690", "106");
                // The keys jump from "739" to "867" here, so any input between those values finds
                // no entry and yields 0.
                this.m_unicodeToAscii.Add("695", "119"); this.m_unicodeToAscii.Add("696", "121"); this.m_unicodeToAscii.Add("736", "118"); this.m_unicodeToAscii.Add("737", "108"); this.m_unicodeToAscii.Add("738", "115"); this.m_unicodeToAscii.Add("739", "120"); this.m_unicodeToAscii.Add("867", "97");
                this.m_unicodeToAscii.Add("868", "101"); this.m_unicodeToAscii.Add("869", "105"); this.m_unicodeToAscii.Add("870", "111"); this.m_unicodeToAscii.Add("871", "117"); this.m_unicodeToAscii.Add("872", "99"); this.m_unicodeToAscii.Add("873", "100"); this.m_unicodeToAscii.Add("874", "104");
                this.m_unicodeToAscii.Add("875", "109"); this.m_unicodeToAscii.Add("876", "114"); this.m_unicodeToAscii.Add("877", "116"); this.m_unicodeToAscii.Add("878", "118"); this.m_unicodeToAscii.Add("879", "120"); this.m_unicodeToAscii.Add("882", "84"); this.m_unicodeToAscii.Add("883", "84");
                this.m_unicodeToAscii.Add("886", "78"); this.m_unicodeToAscii.Add("887", "78"); this.m_unicodeToAscii.Add("895", "74"); this.m_unicodeToAscii.Add("902", "65"); this.m_unicodeToAscii.Add("904", "69"); this.m_unicodeToAscii.Add("905", "72"); this.m_unicodeToAscii.Add("906", "73");
                this.m_unicodeToAscii.Add("908", "79"); this.m_unicodeToAscii.Add("910", "89"); this.m_unicodeToAscii.Add("913", "65"); this.m_unicodeToAscii.Add("914", "66"); this.m_unicodeToAscii.Add("917", "69"); this.m_unicodeToAscii.Add("918", "90"); this.m_unicodeToAscii.Add("919", "72");
                this.m_unicodeToAscii.Add("920", "79"); this.m_unicodeToAscii.Add("921", "73"); this.m_unicodeToAscii.Add("922", "75"); this.m_unicodeToAscii.Add("924", "77"); this.m_unicodeToAscii.Add("925", "78"); this.m_unicodeToAscii.Add("929", "80"); this.m_unicodeToAscii.Add("932", "84");
                this.m_unicodeToAscii.Add("933", "89"); this.m_unicodeToAscii.Add("935", "88"); this.m_unicodeToAscii.Add("938", "73"); this.m_unicodeToAscii.Add("939", "89"); this.m_unicodeToAscii.Add("988", "70"); this.m_unicodeToAscii.Add("989", "70"); this.m_unicodeToAscii.Add("1010", "99");
                this.m_unicodeToAscii.Add("1011", "106"); this.m_unicodeToAscii.Add("1012", "79"); this.m_unicodeToAscii.Add("1017", "67"); this.m_unicodeToAscii.Add("1018", "77"); this.m_unicodeToAscii.Add("1019", "77"); this.m_unicodeToAscii.Add("1024", "69"); this.m_unicodeToAscii.Add("1025", "69");
                this.m_unicodeToAscii.Add("1029", "83"); this.m_unicodeToAscii.Add("1030", "73"); this.m_unicodeToAscii.Add("1031", "73"); this.m_unicodeToAscii.Add("1032", "74"); this.m_unicodeToAscii.Add("1036", "75"); this.m_unicodeToAscii.Add("1038", "89"); this.m_unicodeToAscii.Add("1040", "65"); this.m_unicodeToAscii.Add("1041", "98");
                this.m_unicodeToAscii.Add("1042", "66"); this.m_unicodeToAscii.Add("1043", "84"); this.m_unicodeToAscii.Add("1045", "69"); this.m_unicodeToAscii.Add("1050", "75"); this.m_unicodeToAscii.Add("1052", "67"); this.m_unicodeToAscii.Add("1053", "72"); this.m_unicodeToAscii.Add("1054", "79"); this.m_unicodeToAscii.Add("1056", "80");
                this.m_unicodeToAscii.Add("1057", "67"); this.m_unicodeToAscii.Add("1058", "84"); this.m_unicodeToAscii.Add("1059", "89"); this.m_unicodeToAscii.Add("1061", "88"); this.m_unicodeToAscii.Add("1066", "98"); this.m_unicodeToAscii.Add("1068", "98"); this.m_unicodeToAscii.Add("1072", "97");
                this.m_unicodeToAscii.Add("1073", "111"); this.m_unicodeToAscii.Add("1074", "66"); this.m_unicodeToAscii.Add("1077", "101"); this.m_unicodeToAscii.Add("1082", "75"); this.m_unicodeToAscii.Add("1084", "77"); this.m_unicodeToAscii.Add("1085", "72"); this.m_unicodeToAscii.Add("1086", "79"); this.m_unicodeToAscii.Add("1088", "112");
                this.m_unicodeToAscii.Add("1089", "99"); this.m_unicodeToAscii.Add("1090", "84"); this.m_unicodeToAscii.Add("1091", "121"); this.m_unicodeToAscii.Add("1093", "88"); this.m_unicodeToAscii.Add("1098", "98"); this.m_unicodeToAscii.Add("1100", "98"); this.m_unicodeToAscii.Add("1104", "101");
                this.m_unicodeToAscii.Add("1105", "101"); this.m_unicodeToAscii.Add("1106", "104"); this.m_unicodeToAscii.Add("1107", "114"); this.m_unicodeToAscii.Add("1109", "115"); this.m_unicodeToAscii.Add("1110", "105"); this.m_unicodeToAscii.Add("1111", "105"); this.m_unicodeToAscii.Add("1112", "106");
                this.m_unicodeToAscii.Add("1115", "104"); this.m_unicodeToAscii.Add("1116", "75"); this.m_unicodeToAscii.Add("1118", "121"); this.m_unicodeToAscii.Add("1121", "119"); this.m_unicodeToAscii.Add("1122", "98"); this.m_unicodeToAscii.Add("1123", "98"); this.m_unicodeToAscii.Add("1138", "79");
                this.m_unicodeToAscii.Add("1139", "111"); this.m_unicodeToAscii.Add("1140", "86"); this.m_unicodeToAscii.Add("1141", "118"); this.m_unicodeToAscii.Add("1142", "86"); this.m_unicodeToAscii.Add("1143", "118"); this.m_unicodeToAscii.Add("1151", "119"); this.m_unicodeToAscii.Add("1164", "98");
                this.m_unicodeToAscii.Add("1165", "98"); this.m_unicodeToAscii.Add("1166", "80"); this.m_unicodeToAscii.Add("1167", "112"); this.m_unicodeToAscii.Add("1170", "70"); this.m_unicodeToAscii.Add("1171", "102"); this.m_unicodeToAscii.Add("1172", "98"); this.m_unicodeToAscii.Add("1173", "98");
                this.m_unicodeToAscii.Add("1178", "75"); this.m_unicodeToAscii.Add("1179", "107"); this.m_unicodeToAscii.Add("1180", "75"); this.m_unicodeToAscii.Add("1181", "107"); this.m_unicodeToAscii.Add("1182", "75"); this.m_unicodeToAscii.Add("1183", "107"); this.m_unicodeToAscii.Add("1184", "75");
                this.m_unicodeToAscii.Add("1185", "107"); this.m_unicodeToAscii.Add("1186", "72"); this.m_unicodeToAscii.Add("1187", "104"); this.m_unicodeToAscii.Add("1188", "72"); this.m_unicodeToAscii.Add("1189", "104"); this.m_unicodeToAscii.Add("1190", "72"); this.m_unicodeToAscii.Add("1191", "104");
                this.m_unicodeToAscii.Add("1196", "84"); this.m_unicodeToAscii.Add("1197", "116"); this.m_unicodeToAscii.Add("1198", "89"); this.m_unicodeToAscii.Add("1199", "121"); this.m_unicodeToAscii.Add("1200", "89"); this.m_unicodeToAscii.Add("1201", "121"); this.m_unicodeToAscii.Add("1202", "88");
                this.m_unicodeToAscii.Add("1203", "120"); this.m_unicodeToAscii.Add("1210", "104"); this.m_unicodeToAscii.Add("1211", "104"); this.m_unicodeToAscii.Add("1216", "73"); this.m_unicodeToAscii.Add("1225", "72"); this.m_unicodeToAscii.Add("1226", "72"); this.m_unicodeToAscii.Add("1229", "77");
                this.m_unicodeToAscii.Add("1230", "77"); this.m_unicodeToAscii.Add("1231", "73"); this.m_unicodeToAscii.Add("1232", "65"); this.m_unicodeToAscii.Add("1233", "97"); this.m_unicodeToAscii.Add("1234", "65"); this.m_unicodeToAscii.Add("1235", "97"); this.m_unicodeToAscii.Add("1238", "69");
                this.m_unicodeToAscii.Add("1239", "101"); this.m_unicodeToAscii.Add("1254", "79"); this.m_unicodeToAscii.Add("1255", "111"); this.m_unicodeToAscii.Add("1256", "79"); this.m_unicodeToAscii.Add("1257", "111"); this.m_unicodeToAscii.Add("1258", "79"); this.m_unicodeToAscii.Add("1259", "111");
                this.m_unicodeToAscii.Add("1262", "89"); this.m_unicodeToAscii.Add("1263", "121"); this.m_unicodeToAscii.Add("1264", "89"); this.m_unicodeToAscii.Add("1265", "121"); this.m_unicodeToAscii.Add("1266", "89"); this.m_unicodeToAscii.Add("1267", "121"); this.m_unicodeToAscii.Add("1274", "70");
                this.m_unicodeToAscii.Add("1275", "102"); this.m_unicodeToAscii.Add("1276", "88"); this.m_unicodeToAscii.Add("1277", "120"); this.m_unicodeToAscii.Add("1278", "88"); this.m_unicodeToAscii.Add("1279", "120"); this.m_unicodeToAscii.Add("1280", "100"); this.m_unicodeToAscii.Add("1281", "100");
                this.m_unicodeToAscii.Add("1290", "72"); this.m_unicodeToAscii.Add("1291", "72"); this.m_unicodeToAscii.Add("1292", "71"); this.m_unicodeToAscii.Add("1293", "71"); this.m_unicodeToAscii.Add("1294", "84"); this.m_unicodeToAscii.Add("1295", "84"); this.m_unicodeToAscii.Add("1306", "81");
                this.m_unicodeToAscii.Add("1307", "113"); this.m_unicodeToAscii.Add("1308", "87"); this.m_unicodeToAscii.Add("1309", "119"); this.m_unicodeToAscii.Add("1310", "75"); this.m_unicodeToAscii.Add("1311", "107"); this.m_unicodeToAscii.Add("1318", "104"); this.m_unicodeToAscii.Add("1319", "104");
                this.m_unicodeToAscii.Add("1320", "72"); this.m_unicodeToAscii.Add("1321", "72");
            }

            // Only a key present in the table produces a value. For any other input val stays
            // empty and parsing is skipped.
            if (this.m_unicodeToAscii.ContainsKey(unicode))
            {
                // Reads the stored result text. The ContainsKey check just above ensures this
                // indexer is reached only for a key that exists.
                val = this.m_unicodeToAscii[unicode];
            }

            // Traced example: for the input "192" the entry is "65", so TryParse sets ascii to 65.
            // If the stored text did not parse, TryParse would set ascii to 0, the same result as
            // a missing key.
            if (val != string.Empty)
                int.TryParse(val, out ascii);

            // Callers cannot tell a missing entry from an entry that fails to parse, because both
            // return 0.
            return ascii;
        }


        /// <summary>
        /// Check whether User Programming is allowed for Smartkeys and Blocklocks.
        /// </summary>
        /// <param name="level2Area">the area that should be checked</param>
        /// <returns>true if smartkeyblocklock user programming enabled else false</returns>
        public virtual bool IsSmartkeyBlklockAreaUserAramable(Area level2Area)
        {
            // Defaults to false, which is also the answer for an area with no devices at all.
            bool isSmartkeyBlklockUserEnAllowed = false;
            // Both tallies count only devices that are connected to the panel, so devices that are
            // not connected never affect the decision.
            int blocklockCount = 0, smartkeyCount = 0;

            // A null device list leaves both counts at zero, which yields false below. level2Area
            // itself is dereferenced without a check, so it must not be null.
            if (level2Area.FullDeviceList != null)
            {
                // Scans the whole list. Order does not matter because only the two counts are
                // kept.
                foreach (Device device in level2Area.FullDeviceList)
                {
                    // check whether device is connected to panel
                    if (device.IsConnectedToPanel)
                    {
                        // Devices of any other type are ignored, and each device adds to at most
                        // one of the two tallies.
                        if (device.DeviceType == Device.DeviceTypes.Blocklock)
                        {
                            blocklockCount++;
                        }
                        else if (device.DeviceType == Device.DeviceTypes.Smartkey)
                        {
                            smartkeyCount++;
                        }
                    }
                }
            }

            // Programming is allowed only when at least one connected smartkey exists and no
            // connected blocklock does. Examples: 2 smartkeys and 0 blocklocks give true; 1
            // smartkey and 1 blocklock give false; 0 smartkeys give false whatever the blocklock
            // count. Once the first clause fails, smartkeyCount is already above 0, so the second
            // clause in effect tests only blocklockCount.
            if ((smartkeyCount == 0) || ((smartkeyCount > 0) && (blocklockCount > 0)))
            {
                isSmartkeyBlklockUserEnAllowed = false;
            }
            else
            {
                isSmartkeyBlklockUserEnAllowed = true;
            }

            return isSmartkeyBlklockUserEnAllowed;
        }

        /// <summary>
        /// Writes the image.
        /// </summary>
        /// <param name="outputpath">The outputpath.</param>
        /// <param name="fileName">The fileName.</param>
        public virtual void WriteKeypadImage(string outputpath, string fileName)
        {
            // Every exception raised while reading, drawing or saving is caught and logged below,
            // so the method returns normally even when no file was written. Callers cannot detect
            // failure from the call itself.
            try
            {
                // With no custom image path or no output folder the method does nothing. fileName
                // is not checked here; a null value makes Path.Combine throw, and that exception
                // is caught and logged.
                if (this.KeypadCustomImagePath != null && outputpath != null)
                {
                    // Loads the source image from disk. A missing or unreadable file throws here
                    // and control goes straight to the catch block.
                    Image inputImage = System.Drawing.Image.FromFile(this.KeypadCustomImagePath);
                    // Joins the folder and file name with the platform's separator, e.g. "out" and
                    // "keypad.bmp" give out plus separator plus keypad.bmp. The output file is
                    // overwritten if it already exists.
                    string outputfile = System.IO.Path.Combine(outputpath, fileName);
                    // The branch is chosen by a case-sensitive substring test on the source path.
                    // Any path containing ".bmp" anywhere, not only at its end, takes the direct
                    // save, while a path ending in ".BMP" takes the redraw branch.
                    if (this.KeypadCustomImagePath.Contains(".bmp"))
                    {
                        // A source treated as a bitmap is saved straight to BMP format without
                        // being redrawn.
                        inputImage.Save(outputfile, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else
                    {
                        //Do the compression and re write the file
                        Bitmap newBitmap = new Bitmap(inputImage.Width, inputImage.Height, PixelFormat.Format24bppRgb);
                        // The source is drawn onto a new canvas that uses 24-bit RGB pixels, so a
                        // source in any other pixel format is converted to 24-bit color before it
                        // is saved. The using block disposes the Graphics object, so drawing is
                        // finished before newBitmap is saved.
                        using (Graphics gr = Graphics.FromImage(newBitmap))
                        {
                            // The destination rectangle has the source's own width and height at
                            // the origin, so the image is copied at full size without scaling or
                            // cropping.
                            gr.DrawImage(inputImage, new Rectangle(0, 0, inputImage.Width, inputImage.Height));
                        }

                        // GetEncoderInfoforBMP is given the "image/bmp" MIME type, and its result
                        // is the codec passed to Save below.
                        ImageCodecInfo encoder = GetEncoderInfoforBMP("image/bmp");
                        System.Drawing.Imaging.Encoder encoderToBmp = System.Drawing.Imaging.Encoder.ColorDepth;
                        EncoderParameters encoderParameters = new EncoderParameters(1);
                        EncoderParameter encoderParameter = new EncoderParameter(encoderToBmp, 16L);
                        encoderParameters.Param[0] = encoderParameter;

                        // Writes the 24-bit canvas to outputfile through that codec, with no
                        // encoder parameters supplied.
                        newBitmap.Save(outputfile, encoder, null);
                    }
                }
            }
            catch (Exception x)
            {
                // Logging is guarded by IsErrorEnabled, so when error logging is off a failure
                // leaves no trace at all.
                if (m_Logger.IsErrorEnabled)
                {
                    // The exception object is passed to the logger along with the message, so the
                    // failure's type and stack trace are recorded with it.
                    m_Logger.Error("keypad Image writing failed", x);
                }
            }
        }


    }
}
