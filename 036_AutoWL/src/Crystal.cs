/*
 * Holds one crystal's place in a block: its group index, a reference to the group's
 * CrystalGroupInfo, its peaks, its global and local indices, and its first pixel. The constructor
 * derives the global index of the group's first crystal as GlobalIndex - LocalIndex. Each setter
 * raises PropertyChanged only when the value actually changes. Setters for indices that have a
 * one-based form also raise the derived Number names. The position and type queries compare
 * LocalIndex with the group's CrystalsLength and read the group's dispersion limits, so GroupInfo
 * must be set before they are called.
 */
namespace AutoWL
{
using System;
using System.ComponentModel;

/// <summary>
/// Представляет информацию о кристалле.
/// </summary>
public sealed class Crystal : INotifyPropertyChanged
{
    #region Event handling

    /// <summary>
    /// Событие, инициирующееся вообще при изменении значения свойства объекта.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Поднимает событие изменения значения свойства объекта.
    /// </summary>
    /// <param name="propertyName">Имя свойства, значение которого изменилось</param>
    private void RaisePropertyChanged(string propertyName)
    {
        // Объект может изменять свои свойства в различные моменты времени, поэтому вызов события
        // изменения значения свойства вынесен в отдельный метод.
        if (this.PropertyChanged != null)
        {
            // Вызов события, инициирющего подписчиков события об изменении значения свойства.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion Event handling

    #region Fields

    private int _groupIndex;

    /// <summary>
    /// Shared group description. IsLastInGroup and IsFromColibri read it, so changes made to the
    /// group show up in their results.
    /// </summary>
    private CrystalGroupInfo _groupInfo;

    /// <summary>
    /// Информация о пиках кристалла.
    /// </summary>
    private CrystalPeaks _peaks;

    /// <summary>
    /// Индекс первого диода кристалла.
    /// </summary>
    private int _startPixel;

    /// <summary>
    /// Глобальный индекс кристалла в блоке.
    /// </summary>
    private int _globalIndex;

    /// <summary>
    /// Локальный индекс кристалла в группе, индекс кристалла в группе.
    /// </summary>
    private int _localIndex;

    /// <summary>
    /// Глобальный индекс первого кристалла группы.
    /// </summary>
    private int _startCrystalIndex;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Инициализирует экземпляр объекта.
    /// </summary>
    /// <param name="groupIndex">индекс группы, в которую входит кристалл</param>
    /// <param name="groupInfo">информация о группе, в которую входит кристалл</param>
    /// <param name="peaks">информация о пиках</param>
    /// <param name="globalIndex">глобальный индекс</param>
    /// <param name="localIndex">локальный индекс(в группе)</param>
    /// <param name="startPixel">индекс диода, приходящегося на данный кристалл</param>
    public Crystal(int groupIndex, CrystalGroupInfo groupInfo, CrystalPeaks peaks, int globalIndex, int localIndex, int startPixel)
    {
        this.GroupIndex = groupIndex;
        this.GroupInfo = groupInfo;
        this.Peaks = peaks;
        this.GlobalIndex = globalIndex;
        this.LocalIndex = localIndex;
        this.StartCrystalIndex = this.GlobalIndex - this.LocalIndex;
        this.StartPixel = startPixel;
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Определяет является ли заданный кристалл соседним.
    /// </summary>
    /// <param name="other">заданный кристалл</param>
    /// <returns>true: если соседний, false: если несоседний</returns>
    public bool IsNeighbours(Crystal other)
    {
        // Only local indices are compared, so crystals from different groups can also count as
        // neighbours. Local 3 and 4 give true; 3 and 5 give false, as do 3 and 3.
        return Math.Abs(this.LocalIndex - other.LocalIndex) == 1;
    }

    /// <summary>
    /// Определяет является ли данный кристалл первым в группе соой группе(осевой, за правильной призмой, за решеткой и т.д.).
    /// </summary>
    /// <returns>true если кристалл первый в группе, false если нет</returns>
    public bool IsFirstInGroup()
    {
        return this.LocalIndex == 0;
    }

    /// <summary>
    /// Определяет является ли данный кристалл последним в группе кристаллов(осевой, за правильной призмой, за решеткой и т.д.).
    /// </summary>
    /// <returns>true если кристалл последний в группе, false если нет</returns>
    public bool IsLastInGroup()
    {
        // Uses the group's current CrystalsLength. With 12 crystals, only local index 11 is last.
        return this.LocalIndex == this.GroupInfo.CrystalsLength - 1;
    }

    /// <summary>
    /// Проверяет относится ли кристалл к колибри, т.е. имеет обратное
    /// линейное расширение не меньше 3e-6
    /// </summary>
    /// <returns>true: является; false: не является</returns>
    public bool IsFromColibri()
    {
        // Uses the midpoint of the group's dispersion limits. Exactly 3e-6 counts as colibri here,
        // whereas CrystalGroupInfo.IsColibri needs a value strictly above it. The defaults give
        // 0.5e-6, so the result is false.
        double linearDispersion =
            (GroupInfo.MinBackwardLinearDispersion4Computing + GroupInfo.MaxBackwardLinearDispersion4Computing) / 2.0;

        if (linearDispersion < 3e-6)
        {
            // это кристалл трехдюймовых блоков
            return false;
        }

        // это колибри
        return true;
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Свойство для доступа к индексу группы кристаллов. Изменение
    /// значение индекса группы инициирует событие PropertyChanged с аргументом
    /// GroupIndex.
    /// </summary>
    public int GroupIndex
    {
        get
        {
            return this._groupIndex;
        }

        set
        {
            // Assigning the same value again raises nothing.
            if (this._groupIndex != value)
            {
                this._groupIndex = value;
                this.RaisePropertyChanged("GroupIndex");
            }
        }
    }

    /// <summary>
    /// Свойство для доступа к информации о группе кристаллов, к которой принадлежит
    /// кристалл. Изменение значение информации о группе инициирует событие 
    /// PropertyChanged с аргументом GroupInfo.
    /// </summary>
    public CrystalGroupInfo GroupInfo
    {
        get
        {
            return this._groupInfo;
        }

        set
        {
            // CrystalGroupInfo does not override equality, so this is a reference comparison.
            // Replacing the group with an equal copy still raises the event.
            if (this._groupInfo != value)
            {
                this._groupInfo = value;

                this.RaisePropertyChanged("GroupInfo");
            }
        }
    }


    /// <summary>
    /// Свойство для доступа и модификации информации, которая содержит данные о пиках и метках пиков
    /// одного определенного сигнала.
    /// </summary>
    public CrystalPeaks Peaks
    {
        get
        {
            return this._peaks;
        }

        set
        {
            if (this._peaks != value)
            {
                this._peaks = value;
                this.RaisePropertyChanged("Peaks");
            }
        }
    }

    /// <summary>
    /// Свойство для доступа и модификации индекса первого диода первого кристалла.
    /// Изменение значения инициирует событие PropertyChanged с аргументом StartPixel.
    /// </summary>
    public int StartPixel
    {
        get
        {
            return this._startPixel;
        }

        set
        {
            if (this._startPixel != value)
            {
                this._startPixel = value;
                this.RaisePropertyChanged("StartPixel");
            }
        }
    }

    /// <summary>
    /// Свойство для доступа и модификации глобального индекса кристалла.
    /// Изменение значения инициирует событие PropertyChanged с аргументом GlobalIndex
    /// </summary>
    public int GlobalIndex
    {
        get
        {
            return this._globalIndex;
        }

        set
        {
            if (this._globalIndex != value)
            {
                this._globalIndex = value;
                this.RaisePropertyChanged("GlobalIndex");
                // GlobalNumber is computed from GlobalIndex, so its subscribers are told as well.
                this.RaisePropertyChanged("GlobalNumber");
            }
        }
    }

    /// <summary>
    /// Свойство для доступа и модификации локального индекса кристалла в ряду.
    /// Изменение значения инициирует событие PropertyChanged с аргументом LocalIndex.
    /// </summary>
    public int LocalIndex
    {
        get
        {
            return this._localIndex;
        }

        set
        {
            if (this._localIndex != value)
            {
                this._localIndex = value;
                this.RaisePropertyChanged("LocalIndex");
                // LocalNumber is computed from LocalIndex, so it is raised too.
                this.RaisePropertyChanged("LocalNumber");
            }
        }
    }

    /// <summary>
    /// Свойство для доступа и модификации чувствительного индекса кристалла.
    /// Изменение значения инициирует событие PropertyChanged с аргументом StartCrystalIndex.
    /// </summary>
    public int StartCrystalIndex
    {
        get
        {
            return this._startCrystalIndex;
        }

        set
        {
            // This value is derived only in the constructor. Later changes to GlobalIndex or
            // LocalIndex do not update it.
            if (this._startCrystalIndex != value)
            {
                this._startCrystalIndex = value;
                this.RaisePropertyChanged("StartCrystalIndex");
            }
        }
    }

    /// <summary>
    /// Получает глобальный номер кристалла, опираясь на его глобальный индекс.
    /// </summary>
    public int GlobalNumber
    {
        // One-based: global index 0 gives number 1.
        get { return this.GlobalIndex + 1; }
    }

    /// <summary>
    /// Получает локальный номер кристалла, опираясь на его локальный индекс.
    /// </summary>
    public int LocalNumber
    {
        // One-based: local index 2 gives number 3.
        get { return this.LocalIndex + 1; }
    }

    #endregion Properties
}
}
