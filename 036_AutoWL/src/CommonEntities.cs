/*
 * Describes crystal groups as objects whose setters check their ranges and raise PropertyChanged
 * for each changed value, including read-only "4Computing" twins that return the same fields.
 * CrystalGroupCollectionInfo is a BindingList of these groups that listens to its own ListChanged
 * event. It recomputes TotalCrystalsLength and raises CrystalsLengthChanged when the list is
 * reset, an item is added or removed, or an item reports a CrystalsLength change. The XML
 * attributes choose which values are serialized: IsTwoRow and PixelsPerCrystal are not written,
 * and when an object is read back they keep the constructor defaults.
 */
namespace AutoWL
{
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

/// <summary>
/// Представляет коллекцию кристаллов указанного типа. 
/// Осуществляет проверку корректности указанных кристаллов.
/// Вычисляет суммарную длину кристалов.
/// </summary>
public class CrystalGroupCollectionInfo : BindingList<CrystalGroupInfo>
{
    #region Events

    /// <summary>
    /// Событие, возникающее при изменении суммарной длины кристаллов.
    /// </summary>
    public event EventHandler CrystalsLengthChanged;

    /// <summary>
    /// Вызывает события, возникающее при изменении суммарной длины кристаллов.
    /// </summary>
    /// <param name="e">аргументы события</param>
    protected virtual void OnCrystalsLengthChanged(EventArgs e)
    {
        // With no subscribers nothing happens; otherwise handlers get the collection as sender.
        if (CrystalsLengthChanged != null)
        {
            CrystalsLengthChanged(this, e);
        }
    }

    #endregion Events

    #region Properties

    /// <summary>
    /// Вычисляет и возвращает суммарную длину кристаллов.
    /// </summary>
    public int TotalCrystalsLength { get; private set; }

    #endregion Properties

    #region Constructors

    /// <summary>
    /// Инициализирует экземпляр объекта.
    /// </summary>
    public CrystalGroupCollectionInfo()
    {
        // The collection handles its own ListChanged. BindingList forwards an item's
        // PropertyChanged as an ItemChanged entry with a PropertyDescriptor, and that is how a
        // CrystalsLength edit on a single group reaches the total.
        this.ListChanged += new ListChangedEventHandler(CrystalGroupCollectionInfo_ListChanged);
    }

    #endregion Constructors

    #region Event handling

    /// <summary>
    /// Осуществляет повторное вычисление суммарной длины при изменении колекции.
    /// Вызывает события, возникающее при изменении суммарной длины кристаллов.
    /// </summary>
    /// <param name="sender">объект-инициатор</param>
    /// <param name="e">аргументы</param>
    private void CrystalGroupCollectionInfo_ListChanged(object sender, ListChangedEventArgs e)
    {
        // Since && binds tighter than ||, the property-name test applies only to ItemChanged.
        // Edits to other properties, such as PixelsPerCrystal, do not trigger a recount. An
        // ItemChanged with no descriptor, as raised when an item is replaced through the indexer,
        // does trigger one.
        if (e.ListChangedType == ListChangedType.Reset ||
            e.ListChangedType == ListChangedType.ItemAdded ||
            e.ListChangedType == ListChangedType.ItemDeleted ||
            e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor == null || e.PropertyDescriptor.Name == "CrystalsLength"))
        {
            // A full re-sum on every qualifying change: an empty list gives 0, and groups of 12
            // and 8 give 20. The event is raised even when the total has not changed.
            this.TotalCrystalsLength = this.Sum(item => item.CrystalsLength);
            this.OnCrystalsLengthChanged(EventArgs.Empty);
        }    
    }

    #endregion Event handling
}

/// <summary>
/// Представляет информацию о пачке кристаллов одного типа.
/// </summary>
[Serializable]
[TypeConverter(typeof(CrystalGroupInfoConverter))]
public class CrystalGroupInfo : INotifyPropertyChanged
{
    #region Constants

    /// <summary>
    /// Inclusive bounds checked by the PixelsPerCrystal setter.
    /// </summary>
    private const int MinPixelsNumber = 100;
    private const int MaxPixelsNumber = 10000;

    /// <summary>
    /// Inclusive bounds checked by the CrystalsLength setter; StartCrystalIndex must also stay
    /// below the current length.
    /// </summary>
    private const int MinLength = 1;
    private const int MaxLength = 64;

    #endregion Constants

    #region Fields

    /// <summary>
    /// These flags are set to true by the constructor and by the matching setters.
    /// </summary>
    private bool _isMinLambdaSetted;
    private bool _isMaxLambdaSetted;
    private bool _isMinBackwardLinearDispersionSetted;
    private bool _isMaxBackwardLinearDispersionSetted;
    /// <summary>
    /// Backing field for IsTwoRow. It is not serialized, and changing it raises no event.
    /// </summary>
    private bool _isTwoRow;

    private int _crystalsLength;
    private int _pixelsPerCrystalNumber;

    private double _minBackwardLinearDispersion;
    private double _maxBackwardLinearDispersion;
    private double _minWavelength;
    private double _maxLambda;

    /// <summary>
    /// Zero-based index, checked against _crystalsLength only when it is set.
    /// </summary>
    private int _startCrystalIndex;
    /// <summary>
    /// Assigned only in the constructor and exposed read-only through Gap.
    /// </summary>
    private int _gap;

    #endregion Fields

    #region Event handling

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the <see cref="E:PropertyChanged"/> event.
    /// </summary>
    /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, e);
        }
    }

    #endregion Event handling

    #region Constructors

    /// <summary>
    /// Инициализирует экземпляр объекта.
    /// </summary>
    public CrystalGroupInfo()
    {
        // Defaults for a new group: 12 crystals of 2580 pixels each, wavelengths 180 to 420,
        // dispersion 0.1e-6 to 0.9e-6. StartCrystalIndex starts at 0 and IsTwoRow at false.
        _crystalsLength = 12;
        _pixelsPerCrystalNumber = 2580;
        _gap = -100;
        _minWavelength = 180.0;
        _maxLambda = 420.0;
        _minBackwardLinearDispersion = 0.1e-6;
        _maxBackwardLinearDispersion = 0.9e-6;

        // The defaults count as explicitly set, just as if the setters had been called.
        _isMinLambdaSetted = true;
        _isMaxLambdaSetted = true;
        _isMinBackwardLinearDispersionSetted = true;
        _isMaxBackwardLinearDispersionSetted = true;
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Создает объект со значениями по умолчанию.
    /// </summary>
    /// <returns>созданный и инициализированный объект</returns>
    public static CrystalGroupInfo CreateDefault()
    {
        // Same as calling the parameterless constructor; nothing else is set.
        return new CrystalGroupInfo();
    }

    /// <summary>
    /// Проверяет является ли информация о группе информацией о "колибри" кристаллах
    /// или о "трехдюймовых".
    /// </summary>
    /// <returns>true: является; false: нет</returns>
    public bool IsColibri()
    {
        // Uses the midpoint of the two dispersion limits. For the defaults, (0.1e-6 + 0.9e-6) / 2
        // = 0.5e-6, which is not above 3e-6, so the result is false. A midpoint of exactly 3e-6
        // also gives false here, while Crystal.IsFromColibri returns true for it.
        double linearDispersion = (this._maxBackwardLinearDispersion + this._minBackwardLinearDispersion) / 2.0;

        return linearDispersion > 3e-6;
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Проверяет состоит ли блок кристаллов из двух рядов.
    /// true - состоит; false - нет, только из одного.
    /// </summary>
    [XmlIgnore]
    public bool IsTwoRow
    {
        get
        {
            return this._isTwoRow;
        }

        // Unlike the other setters, this one raises no PropertyChanged, so bound views do not see
        // the change.
        set
        {
            this._isTwoRow = value;
        }
    }

    /// <summary>
    /// Получает и задает длину(количество) кристаллов из которых состоит
    /// осевая группа кристаллов. Изменение длины инициирует событие PropertyChanged с параметром CrystalsLength.
    /// </summary>
    [XmlElement("Length")]
    public int CrystalsLength
    {
        get { return this._crystalsLength; }
        set
        {
            // инкапсулируем правило-ограничение длины кристалла
            if (MinLength > value || value > MaxLength)
            {
                var msg = string.Format("Количество кристаллов должно лежать в диапазоне от {0} до {1}.", 
                    MinLength, MaxLength);
                // The value is rejected before it is stored, so the old length is kept.
                throw new Exception(msg);
            }

            // Lowering the length moves StartCrystalIndex to the last crystal if it would end up
            // at or above the new length. The "CrystalsLength" name raised here is the one
            // CrystalGroupCollectionInfo matches to recompute its total.
            this._crystalsLength = value;
            if (this._startCrystalIndex >= value)
            {
                this.StartCrystalIndex = value - 1;
            }
            this.OnPropertyChanged(new PropertyChangedEventArgs("CrystalsLength"));
        }
    }

    /// <summary>
    /// Получает и задает количество диодов, приходящихся на один кристалл. Так как в блоке один кристалл -> 
    /// один диод, то количество диодов на кристалл определяет общее количество диодов в блоке.
    /// Изменение количества диодов на кристалл инициирует событие PropertyChanged с параметром PixelsPerCrystal.
    /// </summary>
    [XmlIgnore]
    public int PixelsPerCrystal
    {
        get { return this._pixelsPerCrystalNumber; }
        set
        {
            // инкапсулируем правило-ограничение на количество диодов
            if (MinPixelsNumber > value || value > MaxPixelsNumber)
            {
                var msg = string.Format("Количество диодов должно лежать в диапазоне от {0} до {1}.", 
                    MinPixelsNumber, MaxPixelsNumber);
                // Values from 100 to 10000 pass. Since the property is XmlIgnore, a group read
                // from XML has 2580 until something sets it.
                throw new Exception(msg);
            }

            this._pixelsPerCrystalNumber = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs("PixelsPerCrystal"));
        }
    }

    /// <summary>
    /// Получает и задает минимальное обратное линейное расширение.
    /// Изменение минимального обратного линейного расширения инициирует событие PropertyChanged с параметром MinBackwardLinearDispersion.
    /// </summary>
    [XmlElement("GroupMinBackwardLinearDispersion")]
    public double MinBackwardLinearDispersion
    {
        get { return this._minBackwardLinearDispersion; }
        set
        {
            // There is no range check and no check against MaxBackwardLinearDispersion, so min may
            // end up above max. Both names are raised so bindings to either property refresh.
            this._minBackwardLinearDispersion = value;

            this._isMinBackwardLinearDispersionSetted = true;

            this.OnPropertyChanged(new PropertyChangedEventArgs("MinBackwardLinearDispersion"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("MinBackwardLinearDispersion4Computing"));
        }
    }

    /// <summary>
    /// Гидкая метода для получения минимального обратного дисперсионного элемента, используемого
    /// для вычислений.
    /// </summary>
    [XmlIgnore]
    public double MinBackwardLinearDispersion4Computing
    {
        get 
        {
            // Returns the same field as MinBackwardLinearDispersion. XmlIgnore keeps the value
            // from being written twice.
            return this._minBackwardLinearDispersion;
        }
    }

    /// <summary>
    /// Получает и задает максимальное обратное линейное расширение.
    /// Изменение максимального обратного линейного расширения инициирует событие PropertyChanged с параметром MaxBackwardLinearDispersion.
    /// </summary>
    [XmlElement("GroupMaxBackwardLinearDispersion")]
    public double MaxBackwardLinearDispersion
    {
        get
        {
            return this._maxBackwardLinearDispersion;
        }

        set
        {
            // Like the minimum: no check against the minimum, and both names are raised.
            this._maxBackwardLinearDispersion = value;

            this._isMaxBackwardLinearDispersionSetted = true;

            this.OnPropertyChanged(new PropertyChangedEventArgs("MaxBackwardLinearDispersion"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("MaxBackwardLinearDispersion4Computing"));
        }
    }

    /// <summary>
    /// Гидкая метода для получения максимального обратного дисперсионного элемента, используемого
    /// для вычислений.
    /// </summary>
    [XmlIgnore]
    public double MaxBackwardLinearDispersion4Computing
    {
        get
        {
            return this._maxBackwardLinearDispersion;
        }
    }
    
    /// <summary>
    /// Получает и задает минимальную регистрируемую длину волны.
    /// Изменение минимальной регистрируемой длины волны инициирует событие PropertyChanged с параметром MinWavelength.
    /// </summary>
    [XmlElement("MinLambda")]
    public double MinWavelength
    {
        get { return this._minWavelength; }
        set
        {
            // No check against MaxWavelength. The twin name is raised so MinWavelength4Computing
            // bindings refresh.
            this._minWavelength = value;

            this._isMinLambdaSetted = true;

            this.OnPropertyChanged(new PropertyChangedEventArgs("MinWavelength"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("MinWavelength4Computing"));
        }
    }

    /// <summary>
    /// Гидкая метода для получения минимальной регистрируемой длины волны, используемой
    /// для вычислений.
    /// </summary>
    [XmlIgnore]
    public double MinWavelength4Computing
    {
        get
        {
            return this._minWavelength;
        }
    }

    /// <summary>
    /// Получает и задает максимальную регистрируемую длину волны.
    /// Изменение максимальной регистрируемой длины волны инициирует событие PropertyChanged с параметром MaxWavelength.
    /// </summary>
    [XmlElement("MaxLambda")]
    public double MaxWavelength
    {
        get { return this._maxLambda; }
        set
        {
            // No check against MinWavelength. The twin name is raised as well.
            this._maxLambda = value;

            this._isMaxLambdaSetted = true;

            this.OnPropertyChanged(new PropertyChangedEventArgs("MaxWavelength"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("MaxWavelength4Computing"));
        }
    }

    /// <summary>
    /// Гидкая метода для получения максимальной регистрируемой длины волны, используемой
    /// для вычислений.
    /// </summary>
    [XmlIgnore]
    public double MaxWavelength4Computing
    {
        get
        {
            return this._maxLambda;
        }
    }

    /// <summary>
    /// Получает и задает индекс кристалла, с которого начинается калибровка.
    /// Изменение индекса инициирует событие PropertyChanged с параметром(свойство) StartCrystalIndex. 
    /// Также инициирует событие PropertyChanged с параметром(свойство) StartCrystalNumber.
    /// </summary>
    [XmlElement("StartCalibrationCrystal")]
    public int StartCrystalIndex
    {
        get
        {
            return this._startCrystalIndex;
        }
        set
        {
            // инкапсулируем правило-ограничение на индекс
            if (value < 0 || value >= this._crystalsLength)
            {
                // Valid indices run from 0 to CrystalsLength - 1, using the length at the moment
                // of the call, so set CrystalsLength first. With length 12, index 11 passes and
                // index 12 throws.
                throw new Exception("Индекс кристалла должен быть больше или равен 0 и меньше количества кристаллов.");
            }

            this._startCrystalIndex = value;

            // StartCrystalNumber is derived from this index, so its name is raised too.
            this.OnPropertyChanged(new PropertyChangedEventArgs("StartCrystalIndex"));
            this.OnPropertyChanged(new PropertyChangedEventArgs("StartCrystalNumber"));
        }
    }

    /// <summary>
    /// Возвращает и задает номер кристалла, с которого начинается калибровка. 
    /// Изменение номера инициирует событие PropertyChanged с параметром(свойство) StartCrystalIndex. 
    /// Также инициирует событие PropertyChanged с параметром(свойство) StartCrystalNumber.
    /// </summary>
    [XmlIgnore]
    public int StartCrystalNumber
    {
        get
        {
            // One-based form of the index: index 0 gives number 1.
            return this.StartCrystalIndex + 1;
        }
        set
        {
            // Goes through the StartCrystalIndex validation, so numbers 1 to CrystalsLength pass.
            // Number 0 becomes index -1 and throws.
            this.StartCrystalIndex = value - 1;
        }
    }

    /// <summary>
    /// Возвращает растояние между кристаллами. Оно равно -100.
    /// </summary>
    [XmlIgnore]
    public int Gap
    {
        get
        {
            // Always -100, because no setter or other code changes _gap.
            return this._gap;
        }
    }

    #endregion Properties
}
}
