/*
 * Describes a detector device by its name, pixel size and crystal groups, and raises change
 * notifications through ViewModelBase. Groups and GroupCollection are two views over one backing
 * collection: Groups gives the XML serializer an array copy, and GroupCollection hands out the
 * live collection for binding. Cloning writes fields straight onto a new instance, so the copy
 * raises no notifications. FunctionDevice adds a Function and clones it together with the base
 * data.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Privaren;
using Privaren.ViewModels;

namespace AutoWL
{
	public class Device : ViewModelBase, ICloneable
	{
		public Device()
		{
			// The Groups assignment only refills the field's initial collection, and
			// GroupCollection then replaces that collection, so a new device ends up with exactly
			// one default group. A pixel size of 12500 reads as 12.5 through
			// PixelSizeInMicrometers.
			Name = "noname";
			PixelSize = 12500;
			Groups = new[] { new CrystalGroupInfo() };
			GroupCollection = new CrystalGroupCollectionInfo { new CrystalGroupInfo() };
		}

		#region Properties

		/// <summary>
		/// These three flags are not serialized; DeviceManager sets them after each load.
		/// </summary>
		[XmlIgnore]
		public bool IsStandard { get; set; }
		[XmlIgnore]
		public bool CanEditDevice { get; set; }
		[XmlIgnore]
		public bool CanEditGroups { get; set; }

		private string _name;
		[XmlElement("Name")]
		public string Name
		{
			get { return _name; }
			set
			{
				// A null or empty name is stored as "[empty]", so once the setter has run, Name is
				// never empty.
				if (string.IsNullOrEmpty(value))
					value = "[empty]";
				if (_name != value)
				{
					_name = value;
					OnPropertyChanged("Name");
				}
			}
		}

		private double _pixelSize;
		[XmlElement("PixelSize")]
		public double PixelSize
		{
			get { return _pixelSize; }
			set
			{
				if (_pixelSize != value)
				{
					_pixelSize = value;
					OnPropertyChanged("PixelSize");
					// PixelSizeInMicrometers is derived from this value, so bindings to it are
					// refreshed here as well.
					OnPropertyChanged("PixelSizeInMicrometers");
				}
			}
		}

		[XmlIgnore]
		public double PixelSizeInMicrometers // mkm
		{
			// Divides by 1000, for example 12500 gives 12.5; the setter multiplies back.
			get { return PixelSize / 1000; }
			set { PixelSize = value * 1000; }
		}

		private CrystalGroupCollectionInfo _groups = new CrystalGroupCollectionInfo();
		public CrystalGroupInfo[] Groups
		{
			get
			{
				// Returns a new array each time, so editing the returned array leaves the device
				// unchanged.
				if (_groups != null)
					return _groups.ToArray();
				return null;
			}
			set
			{
				if (value == null)
					_groups = null;
				else
				{
					// Refills the existing collection instance, so anyone holding GroupCollection
					// sees the new groups.
					_groups.Clear();
					foreach (var item in value)
						_groups.Add(item);
				}
				OnPropertyChanged("Groups");
				OnPropertyChanged("GroupCollection");
			}
		}

		[XmlIgnore]
		public CrystalGroupCollectionInfo GroupCollection
		{
			get { return _groups; }
			set
			{
				// Compares by reference only; assigning the same collection raises no
				// notification.
				if (_groups != value)
				{
					_groups = value;
					OnPropertyChanged("Groups");
					OnPropertyChanged("GroupCollection");
				}
			}
		}
		#endregion
		/// <summary>
		/// Sums CrystalsLength over all groups; groups holding 4 and 6 crystals give 10.
		/// </summary>
		public int ComputeNumberOfCrystals()
		{
			int crystalsCount = 0;
			foreach (var item in Groups)
				crystalsCount += item.CrystalsLength;
			return crystalsCount;
		}

		public static Device CreateDefault()
		{
			return new Device();
		}

		/// <summary>
		/// Groups are not copied here; CopyGroupsTo does that separately.
		/// </summary>
		protected void CopyInfoTo(Device other)
		{
			other._name = _name;
			other._pixelSize = _pixelSize;
		}

		protected void CopyGroupsTo(Device other)
		{
			// A null group collection stays null on the copy.
			if (_groups == null)
			{
				other._groups = null;
				return;
			}
			var groups = (CrystalGroupInfo[])_groups.ToArray().Clone();
			// A new collection, so adding or removing groups on the copy does not touch the
			// source.
			other._groups = new CrystalGroupCollectionInfo();
			foreach (var item in groups)
				other._groups.Add(item);
		}

		public Device Clone()
		{
			// The default group created by the constructor is replaced by CopyGroupsTo.
			var result = new Device();
			CopyInfoTo(result);
			CopyGroupsTo(result);
			return result;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}

	/// <summary>
	/// <see cref="Device"/>, where every crystal is equally placed 
	/// in the range defined by the specified function.
	/// </summary>
	public sealed class FunctionDevice : Device, ICloneable
	{
		private Function _function;
		public Function Function
		{
			get { return _function; }
			set
			{
				if (_function != value)
				{
					_function = value;
					OnPropertyChanged("Function");
				}
			}
		}

		/// <summary>
		/// Builds a FunctionDevice so the Function survives cloning through ICloneable.
		/// </summary>
		object ICloneable.Clone()
		{
			var result = new FunctionDevice();
			CopyInfoTo(result);
			CopyGroupsTo(result);
			result.Function = Function;
			return result;
		}
	}
}
