/*
 * Builds an indented UTF-8 XML report of the operating system, machine, current user, process
 * launch details, runtime and installed VC runtime versions, and returns it as a string. The
 * report is written by an XmlWriter into a memory buffer and then decoded; any exception along the
 * way yields an empty string instead of a partial report. Two WriteIfNotNull overloads let
 * optional fields of each VC runtime entry be left out rather than written empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AtomPluginGUI.Program
{
	class InfoXMLCreator
	{
		public static string MakeAtomSystemInfoString()
		{
			try
			{
				using ( var stream = new System.IO.MemoryStream() )
				{
					var settings = new System.Xml.XmlWriterSettings();
					// No byte-order mark is written, so the decoded string does not begin with an
					// invisible BOM character.
					settings.Encoding = new UTF8Encoding( false );
					settings.Indent = true;

					using ( var writer = System.Xml.XmlWriter.Create( output: stream, settings: settings ) )
					{
						// Every section below is a child of this root; each WriteStartElement is
						// paired with a WriteEndElement before the next section opens.
						writer.WriteStartElement( "root" );

						writer.WriteStartElement( "OSVersion" );
						writer.WriteElementString( "Platform", Environment.OSVersion.Platform.ToString() );
						writer.WriteElementString( "ServicePack", Environment.OSVersion.ServicePack );
						writer.WriteElementString( "Version", Environment.OSVersion.Version.ToString() );
						writer.WriteElementString( "VersionString", Environment.OSVersion.VersionString );
						writer.WriteEndElement();

						writer.WriteStartElement( "System" );
						writer.WriteElementString( "Is64BitOperatingSystem", AuxiliaryStuffNet.XMLFormater.BoolToString( Environment.Is64BitOperatingSystem ) );
						writer.WriteElementString( "SystemPageSize", AuxiliaryStuffNet.XMLFormater.IntToString( Environment.SystemPageSize ) );
						// TickCount is milliseconds since system start, held in an int.
						writer.WriteElementString( "TickCount", AuxiliaryStuffNet.XMLFormater.IntToString( Environment.TickCount ) );
						writer.WriteElementString( "HasShutdownStarted", AuxiliaryStuffNet.XMLFormater.BoolToString( Environment.HasShutdownStarted ) );
						writer.WriteElementString( "SystemDirectory", Environment.SystemDirectory );
						writer.WriteEndElement();

						writer.WriteStartElement( "Machine" );
						writer.WriteElementString( "MachineName", Environment.MachineName );
						writer.WriteElementString( "ProcessorCount", AuxiliaryStuffNet.XMLFormater.IntToString( Environment.ProcessorCount ) );
						writer.WriteElementString( "MemorySet", AuxiliaryStuffNet.XMLFormater.LongToString( Environment.WorkingSet ) );
						writer.WriteEndElement();

						writer.WriteStartElement( "User" );
						writer.WriteElementString( "UserName", Environment.UserName );
						writer.WriteElementString( "UserDomainName", Environment.UserDomainName );
						writer.WriteElementString( "UserInteractive", AuxiliaryStuffNet.XMLFormater.BoolToString( Environment.UserInteractive ) );
						writer.WriteEndElement();

						writer.WriteStartElement( "Run" );
						writer.WriteElementString( "StartupPath", Application.StartupPath );
						writer.WriteElementString( "CommandLine", Environment.CommandLine );
						// Arguments are joined with comma and space, so arguments a and b c become
						// the text "a, b c".
						writer.WriteElementString( "CommandLineArgs", string.Join( ", ", Environment.GetCommandLineArgs() ) );
						writer.WriteElementString( "CurrentDirectory", Environment.CurrentDirectory );
						writer.WriteEndElement();

						writer.WriteStartElement( "Application" );
						writer.WriteElementString( "Is64BitProcess", AuxiliaryStuffNet.XMLFormater.BoolToString( Environment.Is64BitProcess ) );
						writer.WriteElementString( "CLR_Version", Environment.Version.ToString() );
						writer.WriteEndElement();

						writer.WriteStartElement( "VCRuntimeVersions" );
						{
							// A null result leaves the VCRuntimeVersions element empty.
							var versions = VCRuntimeVersions.GetAllInstalledVersions();

							if ( versions != null )
							{
								int index = 0;
								foreach ( var version in versions )
								{
									// Entries are named by position: the first is Result_0, the
									// second Result_1.
									writer.WriteStartElement( string.Format( "Result_{0}", index ) );

									WriteIfNotNull( writer, "KeyVersion", version.KeyVersion );
									WriteIfNotNull( writer, "Platform", version.Platform );
									WriteIfNotNull( writer, "Version", version.Version );
									WriteIfNotNull( writer, "Installed", version.Installed );
									WriteIfNotNull( writer, "Major", version.Major );
									WriteIfNotNull( writer, "Minor", version.Minor );

									writer.WriteEndElement();
									++index;
								}
							}
						}
						writer.WriteEndElement();

						writer.WriteEndElement();
					}

					// Runs after the writer's using block has ended, because disposing the writer
					// flushes its buffered output into the stream; reading earlier could return
					// incomplete XML.
					return Encoding.UTF8.GetString( stream.ToArray() );
				}
			}
			catch ( Exception )
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Omits the element when the value is null; otherwise writes the number through the shared
		/// formatter.
		/// </summary>
		static void WriteIfNotNull( System.Xml.XmlWriter writer, string name, int? val )
		{
			if ( val != null )
			{
				writer.WriteElementString( name, AuxiliaryStuffNet.XMLFormater.IntToString( val.Value ) );
			}
		}

		static void WriteIfNotNull( System.Xml.XmlWriter writer, string name, string val )
		{
			if ( val != null )
			{
				writer.WriteElementString( name, val );
			}
		}
	}
}
