// Stand-in for the host program's table columns (one analytical line each) and cells, its periodic
// table, and its lines database (the strong lines of the elements the simulated spectra show).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AtomNET
{
    public class TCell
    {
        public bool IsDisabled { get; }
        internal TCell(bool disabled) { IsDisabled = disabled; }
    }

    public class TColumn
    {
        public class TKineticSettings
        {
            public int ScintillationType { get; set; }
            public double IntensityBound { get; set; } = 0.01;
        }

        public int ID { get; }
        public string Title { get; }
        public TKineticSettings KineticSettings { get; } = new TKineticSettings();
        internal readonly int Element;
        internal readonly TLine Line;
        /// <summary>Parallels whose cell in this column is switched off.</summary>
        internal readonly HashSet<int> Disabled = new HashSet<int>();
        /// <summary>Calibration of the column: concentration = Slope * intensity.</summary>
        internal double Slope = 1;

        internal TColumn(int id, int element, TLine line)
        {
            ID = id;
            Element = element;
            Line = line;
            Title = Elements.All.FindFromNumber(element).ShortName + " " + line.WavelengthString;
        }

        /// <summary>The cell of a parallel holding a spectrum; null for any other data item.</summary>
        public TCell GetCellByDataID(int id) => MiddleMan.Doc.Find(id)?.Spectrum == null ? null : new TCell(Disabled.Contains(id));
    }

    public class TColumnCollection : List<TColumn>
    {
    }

    public class TLine
    {
        public double WL { get; set; }
        public int Precision { get; set; } = 3;
        public int IonizationDegree { get; set; } = 1;
        /// <summary>The line's values by name ("I": relative intensity in the database).</summary>
        public Dictionary<string, double> Values { get; } = new Dictionary<string, double>();
        public double Intensity => Values.TryGetValue("I", out double i) ? i : double.NaN;
        public string WavelengthString => WL.ToString("F" + Precision, CultureInfo.InvariantCulture);
    }

    public class TLineCollection : List<TLine>
    {
    }

    /// <summary>The host's lines database: strong lines (nm, relative intensity, ionization degree).</summary>
    internal static class Lines
    {
        private static readonly (int Element, double WL, double I, int Degree)[] Table =
        {
            (6, 193.090, 300, 1), (12, 279.553, 1000, 2), (12, 280.270, 600, 2), (12, 285.213, 400, 1),
            (13, 308.215, 300, 1), (13, 309.271, 500, 1), (13, 394.401, 400, 1), (13, 396.152, 700, 1),
            (14, 251.611, 500, 1), (14, 288.158, 600, 1), (20, 393.366, 1000, 2), (20, 396.847, 700, 2),
            (20, 422.673, 500, 1), (24, 267.716, 300, 2), (24, 283.563, 350, 2), (24, 425.433, 400, 1),
            (25, 257.610, 600, 2), (25, 259.373, 500, 2), (25, 403.076, 400, 1), (26, 238.204, 400, 2),
            (26, 259.940, 500, 2), (26, 371.994, 450, 1), (26, 373.486, 350, 1), (28, 231.604, 300, 2),
            (28, 341.476, 350, 1), (29, 224.700, 250, 2), (29, 324.754, 800, 1), (29, 327.396, 600, 1),
        };

        /// <summary>The element's lines; order n (2, 3) adds each line as seen in that diffraction order, weaker.</summary>
        public static TLineCollection Of(int element, params int[] orders)
        {
            var lines = new TLineCollection();
            foreach (int order in new[] { 1 }.Concat(orders))
                foreach (var l in Table.Where(l => l.Element == element))
                {
                    var line = new TLine { WL = l.WL * order, IonizationDegree = l.Degree };
                    line.Values["I"] = l.I / (order * order * order);
                    lines.Add(line);
                }
            return lines;
        }

        public static TLine Find(int element, double wl) => Of(element).First(l => l.WL == wl);

        public static IEnumerable<(int Element, double WL, double I)> All => Table.Select(l => (l.Element, l.WL, l.I));
    }

    public class TElement
    {
        public int Number { get; internal set; }
        public string ShortName { get; internal set; }
        public string FullName { get; internal set; }
    }

    public class TElementCollection : List<TElement>
    {
        public TElement FindFromNumber(int number) => Find(e => e.Number == number);
    }

    /// <summary>The host's periodic table (elements 1–103).</summary>
    internal static class Elements
    {
        private const string Symbols = "H He Li Be B C N O F Ne Na Mg Al Si P S Cl Ar K Ca Sc Ti V Cr Mn Fe Co Ni Cu Zn Ga Ge As Se Br Kr Rb Sr Y Zr Nb Mo Tc Ru Rh Pd Ag Cd In Sn Sb Te I Xe Cs Ba La Ce Pr Nd Pm Sm Eu Gd Tb Dy Ho Er Tm Yb Lu Hf Ta W Re Os Ir Pt Au Hg Tl Pb Bi Po At Rn Fr Ra Ac Th Pa U Np Pu Am Cm Bk Cf Es Fm Md No Lr";
        private const string Names = "Водород Гелий Литий Бериллий Бор Углерод Азот Кислород Фтор Неон Натрий Магний Алюминий Кремний Фосфор Сера Хлор Аргон Калий Кальций Скандий Титан Ванадий Хром Марганец Железо Кобальт Никель Медь Цинк Галлий Германий Мышьяк Селен Бром Криптон Рубидий Стронций Иттрий Цирконий Ниобий Молибден Технеций Рутений Родий Палладий Серебро Кадмий Индий Олово Сурьма Теллур Иод Ксенон Цезий Барий Лантан Церий Празеодим Неодим Прометий Самарий Европий Гадолиний Тербий Диспрозий Гольмий Эрбий Тулий Иттербий Лютеций Гафний Тантал Вольфрам Рений Осмий Иридий Платина Золото Ртуть Таллий Свинец Висмут Полоний Астат Радон Франций Радий Актиний Торий Протактиний Уран Нептуний Плутоний Америций Кюрий Берклий Калифорний Эйнштейний Фермий Менделевий Нобелий Лоуренсий";

        public static TElementCollection All
        {
            get
            {
                string[] symbols = Symbols.Split(' '), names = Names.Split(' ');
                var all = new TElementCollection();
                for (int i = 0; i < symbols.Length; i++) all.Add(new TElement { Number = i + 1, ShortName = symbols[i], FullName = names[i] });
                return all;
            }
        }
    }

    /// <summary>Stand-in for the host's older periodic-table object (an older panel keeps a field of it).</summary>
    public class PeriodicTableDeprecated : TElementCollection
    {
    }
}
