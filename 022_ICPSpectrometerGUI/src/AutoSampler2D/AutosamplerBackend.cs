using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using AuxiliaryStuffNet;
using AutoSampler2D;
#if MICROWAVE
using MicrowaveSpectrometerGUI;
#else
using ICPSpectrometerGUI;
#endif
using Stuff;


namespace Autosampler2D
{
	public class AutosamplerBackend
	{
		#region Private fields
		private AutoSampler2D.AutoSampler2DDevice autoSampler2DDevice;
		private AutoSampler2D.AutoSampler2DStatus cachedStatus;
		private AutoSampler2D.Field field = new AutoSampler2D.Field(
			new DecimalSize(300, 200)
		);
		private bool initialized;
		private bool isInMeasurements = false;
		#endregion

		#region Utils
		private string RackTemplatesDirectoryPath => Path.Combine(AtomPathHelper.AtomDir, "Templates", "AutoSampler2D", "Racks");
		private string ConfigDirectoryPath => Path.Combine(AtomPathHelper.AtomDir, "ini", "AutoSampler2D");
		private string FieldFilePath => Path.Combine(ConfigDirectoryPath, "field.xml");
		private string RacksDirectoryPath => ConfigDirectoryPath;
		#endregion

		#region Public properties
		public AutoSampler2D.Field Field => this.field;
		public string IPAddress { get; set; } = "127.0.0.1";
		public int IPPort { get; set; } = 502;
		#endregion

		#region Methods
		public void LoadField()
		{
			try
			{
				AutoSampler2D.FieldSerializer.LoadFromFileWithRacks(field, FieldFilePath, RacksDirectoryPath);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Не удалось загрузить информацию о поле автосэмплера");
				field = new AutoSampler2D.Field(
					new DecimalSize(300, 200)
				);
			}
		}
		public void SaveField()
		{
			try
			{
				PathHelper.EnsureDirectoryExists(ConfigDirectoryPath);
				AutoSampler2D.FieldSerializer.SaveToFileWithRacks(field, FieldFilePath, RacksDirectoryPath);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex, "Не удалось сохранить информацию о поле автосэмплера");
			}
		}
		public void _LoadDefaultField()
		{
			field.Racks.Clear();

			foreach (string file_path in Directory.GetFiles(RackTemplatesDirectoryPath))
			{
				try
				{
					AutoSampler2D.Rack rack = new AutoSampler2D.Rack();
					AutoSampler2D.RackSerializer.LoadFromFile(rack, file_path);
					if (rack == null) continue;
					field.Racks.Add(rack);
				}
				catch
				{
				}
			}

			AutoSampler2D.Rack rack_kartell_565_60 = field.GetRack("kartell_565_60");
			AutoSampler2D.Rack rack_kartell_568_24 = field.GetRack("kartell_568_24");
			AutoSampler2D.Rack rack_orange = field.GetRack("orange");
			AutoSampler2D.Rack rack_test = field.GetRack("test");
			AutoSampler2D.Rack rack_test_show = field.GetRack("test_show");
			AutoSampler2D.Rack rack_washing = field.GetRack("washing");

			if (rack_kartell_565_60 != null)
			{
				rack_kartell_565_60.Position = new DecimalPoint(10, 10);
			}
			if (rack_kartell_568_24 != null)
			{
				rack_kartell_568_24.Position = new DecimalPoint(0, 10);
			}
			if (rack_test_show != null)
			{
				rack_test_show.Position = new DecimalPoint(50, 122);
			}
			if (rack_orange != null)
			{
				rack_orange.Position = new DecimalPoint(10, 10);
			}
			if (rack_test != null)
			{
				rack_test.Position = new DecimalPoint(221, 10);
			}
			if (rack_washing != null)
			{
				rack_washing.Position = new DecimalPoint(231, 130);
			}
		}
		public void _CreateXMLRackTemplates()
		{
			PathHelper.EnsureDirectoryExists(RackTemplatesDirectoryPath);

			#region kartell_565_60
			{
				AutoSampler2D.Rack rack = new AutoSampler2D.Rack();
				rack.ID = "kartell_565_60";
				rack.Name = "Штатив Kartell 565 (60 пробирок)";
				rack.Description = 
					"Штатив производителя Kartell на 60 отверстий.\n" +
					"Код производителя: 565.\n" +
					"Диаметр пробирок 16 мм, габаритный размер 105x246x72 мм, установочный размер 66 мм.";
				rack.Position = new DecimalPoint(10, 10);
				rack.Size = new DecimalSize(246, 105);

				rack.Color = Color.White.ToArgb();

				rack.Tubes.AddRange(GenerateTubesNet("m", 12, 5, 14.0m, 15.0m, 19.818m, 18.75m, 16, 15));

				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "vertical";
					move_order.Name = "Вертикальный проход";
					move_order.TubeIDs.AddRange(GenerateTubesIDList("m", 12, 5, true));

					rack.MoveOrders.Add(move_order);
				}
				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "horizontal";
					move_order.Name = "Горизонтальный проход";
					move_order.TubeIDs.AddRange(GenerateTubesIDList("m", 12, 5, false));

					rack.MoveOrders.Add(move_order);
				}

				AutoSampler2D.RackSerializer.SaveToFile(rack, Path.Combine(RackTemplatesDirectoryPath, AutoSampler2D.FieldSerializer.RackPrefix + rack.ID + ".xml"));
			}
			#endregion

			#region test_show
			{
				AutoSampler2D.Rack rack = new AutoSampler2D.Rack();
				rack.ID = "test_show";
				rack.Name = "Тестовый штатив";
				rack.Description = 
					"Виртаульный штатив для демонстрации.\n" +
					"Большое, длинное описание.\n" +
					"Может содержать несколько абзацев.";
				rack.Size = new DecimalSize(130, 70);

				rack.Color = Color.White.ToArgb();

				rack.Tubes.AddRange(GenerateTubesNet("b", 4, 2, 20.0m, 20.0m, 30.0m, 30.0m, 25, 25));
				rack.Tubes.AddRange(GenerateTubesNet("s", 3, 1, 35.0m, 35.0m, 30.0m, 30.0m, 10, 10));

				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "big";
					move_order.Name = "Большие пробирки (8 пробирок по 30 мл)";
					move_order.TubeIDs.AddRange(GenerateTubesIDList("b", 4, 2, false));

					rack.MoveOrders.Add(move_order);
				}
				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "small";
					move_order.Name = "Малые пробирки (3 пробирки по 10 мл)";
					move_order.TubeIDs.AddRange(GenerateTubesIDList("s", 3, 1, false));

					rack.MoveOrders.Add(move_order);
				}
				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "all";
					move_order.Name = "Все пробирки (11 пробирок)";
					move_order.TubeIDs.AddRange(GenerateTubesIDList("b", 4, 2, false));
					move_order.TubeIDs.AddRange(GenerateTubesIDList("s", 3, 1, false));

					rack.MoveOrders.Add(move_order);
				}

				AutoSampler2D.RackSerializer.SaveToFile(rack, Path.Combine(RackTemplatesDirectoryPath, AutoSampler2D.FieldSerializer.RackPrefix + rack.ID + ".xml"));
			}
			#endregion

			#region washing
			{
				AutoSampler2D.Rack rack = new AutoSampler2D.Rack();
				rack.ID = "washing";
				rack.Name = "Промывочный стакан";
				rack.Description = "Большой отдельностоящий стакан для промывки.";
				rack.Size = new DecimalSize(50, 50);

				rack.Color = Color.FloralWhite.ToArgb();

				{
					AutoSampler2D.Tube tube = new AutoSampler2D.Tube();
					tube.ID = "main";
					tube.CenterPosition = new DecimalPoint(25, 25);
					tube.Diameter = 40;
					tube.Volume = 200;
					tube.IsWashing = true;

					rack.Tubes.Add(tube);
				}
				{
					AutoSampler2D.MoveOrder move_order = new AutoSampler2D.MoveOrder();
					move_order.ID = "main";
					move_order.Name = "Основной";
					move_order.TubeIDs.Add("main");

					rack.MoveOrders.Add(move_order);
				}

				AutoSampler2D.RackSerializer.SaveToFile(rack, Path.Combine(RackTemplatesDirectoryPath, AutoSampler2D.FieldSerializer.RackPrefix + rack.ID + ".xml"));
			}
			#endregion
		}
		private TubeList GenerateTubesNet
		(
			string prefix,
			int x_count,
			int y_count,
			decimal x_shift,
			decimal y_shift,
			decimal x_snap,
			decimal y_snap,
			decimal diameter,
			decimal volume
		)
		{
			TubeList tubes = new TubeList();
			for (int x_index = 0; x_index < x_count; x_index++)
			{
				for (int y_index = 0; y_index < y_count; y_index++)
				{
					Tube tube = new Tube();
					tube.ID = string.Format("{0}_{1}_{2}", prefix, x_index, y_index);
					tube.CenterPosition = new DecimalPoint(
						x_shift + x_index * x_snap,
						y_shift + y_index * y_snap
					);
					tube.Diameter = diameter;
					tube.Volume = volume;

					tubes.Add(tube);
				}
			}
			return tubes;
		}
		private TubeIDList GenerateTubesIDList(string prefix, int x_count, int y_count)
		{
			return GenerateTubesIDList(prefix, x_count, y_count, true);
		}
		private TubeIDList GenerateTubesIDList(string prefix, int x_count, int y_count, bool vertical_order)
		{
			TubeIDList ids = new TubeIDList();
			if (vertical_order)
			{
				for (int x_index = 0; x_index < x_count; x_index++)
				{
					for (int y_index = 0; y_index < y_count; y_index++)
					{
						ids.Add(string.Format("{0}_{1}_{2}", prefix, x_index, y_index));
					}
				}
			}
			else
			{
				for (int y_index = 0; y_index < y_count; y_index++)
				{
					for (int x_index = 0; x_index < x_count; x_index++)
					{
						ids.Add(string.Format("{0}_{1}_{2}", prefix, x_index, y_index));
					}
				}
			}
			return ids;
		}

		#region Device
		public void Autosampler_Init()
		{
			try
			{
				this.cachedStatus = null;

				this.autoSampler2DDevice = new AutoSampler2D.AutoSampler2DDevice { IPAddress = this.IPAddress, IPPort = this.IPPort };
				this.autoSampler2DDevice.PauseByException += this.AutoSampler2DDevice_OnPausedByException;
				this.autoSampler2DDevice.StatusRead += this.AutoSampler2DDevice_OnStatusRead;
				this.autoSampler2DDevice.StartRequester();

				this.initialized = true;
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}

			this.LoadField();
			this.SaveField();
		}
		public void Autosampler_DeInit()
		{
			try
			{
				this.initialized = false;
				this.cachedStatus = null;

				if (this.autoSampler2DDevice != null)
				{
					this.autoSampler2DDevice.StopRequester();
					this.autoSampler2DDevice.PauseByException -= this.AutoSampler2DDevice_OnPausedByException;
					this.autoSampler2DDevice.StatusRead -= this.AutoSampler2DDevice_OnStatusRead;
					this.autoSampler2DDevice.Disconnect();
					this.autoSampler2DDevice = null;
				}
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		private void AutoSampler2DDevice_OnPausedByException(object sender, AutoSampler2D.ExceptionEventArgs e)
		{
			if (!this.initialized) return;
			if (PausedByError != null) PausedByError(sender, e);
		}
		private void AutoSampler2DDevice_OnStatusRead(object sender, AutoSampler2D.StatusReadEventArgs e)
		{
			if (!this.initialized) return;
			if (e != null)
			{
				this.cachedStatus = (e.Status == null) ? null : e.Status.Clone();
			}
			else
			{
				this.cachedStatus = null;
			}

			if (StatusRead != null)
			{
				StatusRead(this, e);
			}
		}
		public event AutosamplerBackend.StatusReadHandler StatusRead;
		public delegate void StatusReadHandler(object sender, AutoSampler2D.StatusReadEventArgs e);
		public event AutoSampler2D.PausedByExceptionHandler PausedByError;
		public bool IsConnected => (autoSampler2DDevice != null) ? autoSampler2DDevice.IsConnected : false;
		public void TryToConnectSilently()
		{
			try
			{
				if (this.autoSampler2DDevice != null)
				{
					this.autoSampler2DDevice.Connect();
				}
			}
			catch (Exception ex)
			{
			}
		}
		public void TryToConnect()
		{
			try
			{
				if (this.autoSampler2DDevice != null)
				{
					this.autoSampler2DDevice.Connect();
				}
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public void TryToCalibrate()
		{
			try
			{
				if (!this.IsReadyForCalibrationSequence) return;

				autoSampler2DDevice.AddCommand_CalibrationSequence();
				autoSampler2DDevice.AddCommand_SetPosition(10, 10);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public bool IsCommandQueueEmpty => (autoSampler2DDevice != null) ? autoSampler2DDevice.IsCommandQueueEmpty : false;
		public void ResetQueue()
		{
			try
			{
				this.autoSampler2DDevice.ResetQueue();
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public bool IsReadyForNewCommandSequence
		{
			get
			{
				if (this.autoSampler2DDevice == null) return false;

				if ((this.cachedStatus == null) || (!this.cachedStatus.IsValid)) return false;
				if (this.cachedStatus.IsStall) return false;
				if (!this.cachedStatus.IsCalibrated) return false;
				if (!this.cachedStatus.IsNotMoving) return false;

				if (!this.autoSampler2DDevice.IsCommandQueueEmpty) return false;

				return true;
			}
		}
		public bool IsReadyForCalibrationSequence
		{
			get
			{
				if (this.autoSampler2DDevice == null) return false;

				if ((this.cachedStatus == null) || (!this.cachedStatus.IsValid)) return false;
				if (!this.cachedStatus.IsNotMoving) return false;

				if (!this.autoSampler2DDevice.IsCommandQueueEmpty) return false;

				return true;
			}
		}
		public bool AddCommand_MoveIntoTubeProbeIndex(int probe_index)
		{
			if (field == null) return false;

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.ProbeIndex == probe_index)
					{
						return AddCommand_MoveIntoTube(rack.ID, tube.ID);
					}
				}
			}
			return false;
		}

		#region Moving
		private decimal? CalculateDistanceFromCurrentPosition(RackTubePair racktube)
		{
			DecimalPoint tube_point = GetTubePosition(racktube);
			if (tube_point == null) return null;

			if (this.cachedStatus == null) return null;
			if (this.cachedStatus.Position == null) return null;

			decimal distance = NumbersHelper.Sqrt(
				NumbersHelper.Sqr(this.cachedStatus.Position.X - tube_point.X) +
				NumbersHelper.Sqr(this.cachedStatus.Position.Y - tube_point.Y)
			);

			return distance;
		}
		#endregion

		#region Helper
		private RackTubePair FindTubeByIDs(string rack_id, string tube_id)
		{
			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				if (rack.ID == rack_id)
				{
					foreach (AutoSampler2D.Tube tube in rack.Tubes)
					{
						if (tube.ID == tube_id)
						{
							return new RackTubePair(rack, tube);
						}
					}
				}
			}
			return null;
		}
		private DecimalPoint GetTubePosition(RackTubePair racktube)
		{
			if (racktube == null) return null;
			if (racktube.Rack == null) return null;
			if (racktube.Tube == null) return null;

			return new DecimalPoint(
				racktube.Rack.Position.X + racktube.Tube.CenterPosition.X,
				racktube.Rack.Position.Y + racktube.Tube.CenterPosition.Y
			);
		}
		public bool AddCommand_MoveIntoNearestCleanTube()
		{
			bool washing_tube_founded = false;
			AutoSampler2D.Rack washing_rack = null;
			AutoSampler2D.Tube washing_tube = null;
			decimal? washing_distance = null;

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				if (!rack.IsUsed) continue;

				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.IsSkipped) continue;
					if (!tube.IsInCurrentMoveorder) continue;
					if (!tube.IsWashing) continue;

					washing_tube_founded = true;

					decimal? distance = this.CalculateDistanceFromCurrentPosition(
						new RackTubePair(rack, tube)
					);
					if (distance != null)
					{
						if (washing_distance != null)
						{
							if (washing_distance <= distance) continue;
						}

						washing_rack = rack;
						washing_tube = tube;
						washing_distance = distance;
					}
					else
					{
						if (washing_distance == null)
						{
							washing_rack = rack;
							washing_tube = tube;
						}
					}
				}
			}

			if (!washing_tube_founded) return false;

			if (washing_rack == null) return false;
			if (washing_tube == null) return false;

			return this.AddCommand_MoveIntoTube(washing_rack.ID, washing_tube.ID);
		}
		public bool AddCommand_MoveIntoTube(string rack_id, string tube_id)
		{
			if (!this.AddCommand_MoveToTube(rack_id, tube_id)) return false;
			if (!this.AddCommand_MoveDown()) return false;
			return true;
		}
		public bool AddCommand_MoveToTube(string rack_id, string tube_id)
		{
			if (this.autoSampler2DDevice == null) return false;
			if (this.field == null) return false;
			if (!this.autoSampler2DDevice.IsCommandQueueEmpty) return false;

			var fields = FindTubeByIDs(rack_id, tube_id);
			if (fields == null) return false;

			var tube_point = GetTubePosition(fields);
			if (tube_point == null) return false;

			this.autoSampler2DDevice.AddCommand_MoveUp();
			this.autoSampler2DDevice.AddCommand_SetPosition(
				NumbersHelper.IntRound(tube_point.X),
				NumbersHelper.IntRound(tube_point.Y)
			);

			return true;
		}
		public bool AddCommand_MoveUp()
		{
			try
			{
				this.autoSampler2DDevice?.AddCommand_MoveUp();
				return true;
			}
			catch
			{
				return false;
			}
		}
		public bool AddCommand_MoveDown()
		{
			try
			{
				this.autoSampler2DDevice?.AddCommand_MoveDown();
				return true;
			}
			catch
			{
				return false;
			}
		}
		private void ManualCommand_RunChecks()
		{
			if (this.autoSampler2DDevice == null) throw new ApplicationException("Автосэмплер не инициализирован");
			if (!this.IsReadyForNewCommandSequence) throw new ApplicationException("Автосэмплер не готов для новой последовательности команд");
		}
		public void ManualCommand_MoveToTube(string rack_id, string tube_id)
		{
			try
			{
				this.ManualCommand_RunChecks();
				if (!this.AddCommand_MoveToTube(rack_id, tube_id)) throw new ApplicationException("Ошибка перемещения к пробе");
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public void ManualCommand_MoveDown()
		{
			try
			{
				this.ManualCommand_RunChecks();
				this.autoSampler2DDevice?.AddCommand_MoveDown();
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public void ManualCommand_MoveUp()
		{
			try
			{
				this.ManualCommand_RunChecks();
				this.autoSampler2DDevice?.AddCommand_MoveUp();
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		public void ManualCommand_SetPump(AutoSampler2D.PumpDirection direction)
		{
			try
			{
				this.ManualCommand_RunChecks();
				this.autoSampler2DDevice?.AddCommand_SetPump(direction);
			}
			catch (Exception ex)
			{
				MyMessageBox.ShowException(ex);
			}
		}
		#endregion

		#region Field
		internal void UpdateFieldProbesData(PlanProbeList probeList)
		{
			if (field == null) return;
			if (probeList == null) return;

			int probes_count = probeList.Count;
			int probe_index = 0;

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				#region Сброс существующих индексов
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					tube.ProbeIndex = Tube.ProbeIndex_Invalid;
					tube.ProbeName = string.Empty;
					tube.IsBlank = false;

					tube.IsInCurrentMoveorder = false;
				}
				#endregion
				if (rack.CurrentMoveOrder == null) continue;

				#region Обозначение пробирок с пробами линейным growing list
				foreach (string tube_id in rack.CurrentMoveOrder.TubeIDs)
				{
					bool flag_index_over = (probe_index >= probes_count);

					AutoSampler2D.Tube tube = rack.Tubes.Find(x => x.ID == tube_id);
					if (tube != null)
					{
						if (
							rack.IsUsed && 
							!tube.IsSkipped && 
							!tube.IsWashing && 
							!flag_index_over
						)
						{
							tube.ProbeIndex = probe_index;
							tube.ProbeName = probeList[probe_index].Name;
							tube.IsBlank = probeList[probe_index].IsBlank;
							probe_index++;
						}

						tube.IsInCurrentMoveorder = true;
					}
				}
				#endregion

				#region Обработка установлен/снят выбор

				// выбранной может быть только та пробирка, которая попала в последовательность обхода
				// пробирки, случайно попавшие в селекты, следует снять
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.IsSelected && !tube.IsInCurrentMoveorder)
					{
						tube.IsSelected = false;
					}
				}
				#endregion
			}
		}
		internal bool IsProbeIndexInField(int probe_index)
		{
			if (field == null) return false;

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.ProbeIndex == probe_index)
					{
						return true;
					}
				}
			}

			return false;
		}
		internal bool CheckForEnoughTubes(int probes_count)
		{
			if (this.field == null) return false;

			int probe_index = 0;
			bool fl_break = false;
			foreach (AutoSampler2D.Rack rack in this.field.Racks)
			{
				if (fl_break || probe_index >= probes_count)
				{
					fl_break = true;
					break;
				}

				if (rack.CurrentMoveOrder == null) continue;
				foreach (string tube_id in rack.CurrentMoveOrder.TubeIDs)
				{
					AutoSampler2D.Tube tube = rack.Tubes.Find(x => x.ID == tube_id);
					if (tube != null)
					{
						if (
							rack.IsUsed &&
							!tube.IsSkipped &&
							!tube.IsWashing &&
							!fl_break
						)
						{
							probe_index++;
							if (probe_index >= probes_count)
							{
								fl_break = true;
								break;
							}
						}
					}
				}
			}

			return fl_break;
		}
		internal bool CheckWashingTubeIsAvailable()
		{
			if (field == null) return false;

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				if (!rack.IsUsed) continue;

				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.IsSkipped) continue;
					if (!tube.IsInCurrentMoveorder) continue;
					if (!tube.IsWashing) continue;

					return true;
				}
			}

			return false;
		}
		public List<int> GetFieldSelection()
		{
			List<int> selection = new List<int>();
			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.HasProbeIndex && tube.ProbeIndex >= 0 && tube.IsSelected)
					{
						selection.Add(tube.ProbeIndex);
					}
				}
			}
			return selection;
		}
		public void SetFieldSelection(List<int> probe_indexes)
		{
			if (probe_indexes == null) probe_indexes = new List<int>();

			foreach (AutoSampler2D.Rack rack in field.Racks)
			{
				foreach (AutoSampler2D.Tube tube in rack.Tubes)
				{
					if (tube.HasProbeIndex && tube.ProbeIndex >= 0)
					{
						tube.IsSelected = (tube.IsInCurrentMoveorder && probe_indexes.Exists(x => x == tube.ProbeIndex));
					}
					else
					{
						tube.IsSelected = false;
					}
				}
			}
		}
		#endregion
		#endregion

		#region Validation
		internal void MeasurementsStart()
		{
			this.ResetQueue();
			this.isInMeasurements = true;
		}
		internal void MeasurementsStop()
		{
			this.ResetQueue();
			this.AddCommand_MoveUp();
			this.isInMeasurements = false;
		}
		internal void MeasurementsPause()
		{
			this.ResetQueue();
			this.isInMeasurements = false;
		}
		internal void MeasurementsUnpause()
		{
			this.ResetQueue();
			this.isInMeasurements = true;
		}
		public bool IsInMeasurements()
		{
			return this.isInMeasurements;
		}
		internal bool CheckForStatusErrors(AutoSampler2D.AutoSampler2DStatus status, out string error)
		{
			if (!this.IsConnected)
			{
				error = "Не подключен";
				return false;
			}
			if (status == null || !status.IsValid)
			{
				error = "Нет связи";
				return false;
			}
			if (!status.IsCalibrated)
			{
				error = "Не откалиброван";
				return false;
			}
			if (status.IsStall)
			{
				error = "Застрял";
				return false;
			}

			error = string.Empty;
			return true;
		}
		#endregion
		#endregion
	}
}
