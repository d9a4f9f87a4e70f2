using System;
using System.IO;
using Devices;

namespace HardwareDevice_ICP
{
    // Обращение к устройству (плата ICP или Везувий на ней), газовые стадии и насосы.
    public unsafe partial class ICPDevice
    {
	private byte[] ReadWriteCommand(DeviceType target, byte[] cmd, int bytes_to_read)
	{
		lock (lockDeviceCommand)
		{
			ICPPlasma board = IDevice.Rack(new IntPtr(_Device)).Get<ICPPlasma>();
			return target == DeviceType.Vezuvii ? board.Vezuvii.ReadWrite(cmd, bytes_to_read) : board.ReadWrite(cmd, bytes_to_read);
		}
	}

	private void DisposeDevice()
	{
		_Device = null;
	}

	/// <summary>
	/// Установка газовых стадий: расходы, клапаны, контроль расходов и время стадии
	/// </summary>
	/// <param name="settings">Параметры запуска</param>
	public void ICP_SetFlowsParams(PlasmaWorkSettings settings)
	{
		if (emulation_IsEnabled)
		{
		}
		else
		{
			byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 100];
			cmd[0] = 0x42; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;
			BinaryWriter writer = new BinaryWriter(new MemoryStream(cmd));
			writer.Seek(4, SeekOrigin.Begin);
			for (int i = 0; i < 4; i++)
			{
				ICPStage stage = settings.Stages[i];
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowPlasma(stage.FlowPlasma));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowNebAux(stage.FlowNebulizer));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowNebAux(stage.FlowAuxiliary));
				writer.Write(PlasmaWorkSettingsConverter.ConvertValves(stage.Valves));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowChecks(stage.CheckLimit_FlowPlasma, stage.CheckLimit_FlowNebulizer, stage.CheckLimit_FlowAuxiliary));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowPlasma(stage.Limit_FlowPlasma));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowNebAux(stage.Limit_FlowNebulizer));
				writer.Write(PlasmaWorkSettingsConverter.ConvertFlowNebAux(stage.Limit_FlowAuxiliary));
				writer.Write(PlasmaWorkSettingsConverter.GetTimeForStageIndex(i, settings));
			}
			ReadWriteCommand(DeviceType.ICPDevice, cmd, 0);
		}
	}

	/// <summary>
	/// Скорости насосов [В] и их изменение [В/с] в течение time_in_seconds
	/// </summary>
	private void Pumps_Set_SpeedsAndAccels(decimal pump1_speed, decimal pump2_speed,
		decimal pump1_accel, decimal pump2_accel, uint time_in_seconds)
	{
		const decimal CODES_PER_VOLT = 819m;
		byte[] cmd = new byte[DEBUG_BUFFER_SIZE_MULTIPLIER * 50];
		cmd[0] = 0x97; cmd[1] = 0x00; cmd[2] = 0x00; cmd[3] = 0x00;
		BinaryWriter writer = new BinaryWriter(new MemoryStream(cmd));
		writer.Seek(4, SeekOrigin.Begin);
		writer.Write((ushort)Math.Min(4095m, Math.Round(pump1_speed * CODES_PER_VOLT)));
		writer.Write((ushort)Math.Min(4095m, Math.Round(pump2_speed * CODES_PER_VOLT)));
		writer.Write((float)(pump1_accel * CODES_PER_VOLT));
		writer.Write((float)(pump2_accel * CODES_PER_VOLT));
		writer.Write(time_in_seconds);
		ReadWriteCommand(DeviceType.ICPDevice, cmd, 0);
	}
    }
}
