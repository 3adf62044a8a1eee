/*
 * Stores and reads the clinic's data in a local SQLite database file: medications, patients,
 * prescriptions, clinical records, treatments, dental states, tooth chart marks, budgets with
 * their line items and payments, progress notes and patient documents. The constructor builds the
 * connection string from a per-user application folder and then brings the schema up to date.
 * After that, each public method opens its own short-lived connection, runs one or a few commands,
 * and disposes the connection before returning, so calls share no open connection or transaction.
 * All SQL text and parameter names come from StringTable. Row values go through parameters; only
 * schema identifiers are concatenated into SQL text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using AdministracionConsultorio.Models;
using App.Text;
namespace Clinic.Support;
/// <summary>
/// Stateless apart from the connection string, so one instance can serve many callers; each call
/// opens and closes its own connection. The database file and its schema are ready as soon as the
/// constructor has returned.
/// </summary>
public class SqliteClinicRepository
{
    /// <summary>
    /// Set only in the constructor and read by every data method. Each method passes it to a new
    /// SqliteConnection rather than keeping a connection open.
    /// </summary>
    private readonly string connectionString;
    /// <summary>
    /// Reads every medication row by column position: 0 is the id, 1 the name, 2 the dose
    /// presentation. Only column 2 is checked for NULL. A NULL in column 1 makes GetString throw.
    /// The result is an empty list when the query returns no rows.
    /// </summary>
    public List<Medicamento> GetMedications()
    {
        List<Medicamento> medications = new List<Medicamento>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.GetString660();
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                medications.Add(new Medicamento
                {
                    Id = reader.GetInt32(0),
                    Nombre = reader.GetString(1),
                    PresentacionDosis = reader.IsDBNull(2) ? StringTable.GetString620() : reader.GetString(2)
                });
            }
            // Returning inside the using block still disposes the reader and then the connection
            // before the list reaches the caller.
            return medications;
        }
    }
    /// <summary>
    /// Binds only the name and dose presentation, so the stored id comes from whatever the command
    /// text does. No id is returned to the caller.
    /// </summary>
    public void SaveMedication(Medicamento medication)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.GetString661();
        command.Parameters.AddWithValue(StringTable.GetString662(), medication.Nombre);
        command.Parameters.AddWithValue(StringTable.GetString663(), medication.PresentacionDosis);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Runs the delete command bound to the given id. An id that matches nothing simply affects no
    /// rows and raises no error.
    /// </summary>
    public void DeleteMedication(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.GetString664();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Builds the database path under the user's local application data folder. It then runs the
    /// schema check, so every later method can assume the tables and added columns exist.
    /// </summary>
    public SqliteClinicRepository()
    {
        string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringTable.GetString614());
        // CreateDirectory does nothing when the folder already exists. Without this call, opening
        // the connection on a first run would fail because the folder would be missing.
        Directory.CreateDirectory(path);
        string dbFile = Path.Combine(path, StringTable.GetString666());
        // The connection string is a fixed prefix followed by the full file path. A path
        // containing characters that are special in connection strings would therefore change how
        // the string is parsed.
        this.connectionString = StringTable.GetString667() + dbFile;
        // Runs as the last step of the constructor. A failure here throws out of the constructor,
        // so no instance exists that skipped the schema check.
        this.EnsureSchema();
    }
    /// <summary>
    /// Runs the base creation command, then checks seven named columns one at a time, adding each
    /// one that is missing. In each pass it also runs a count query and seeds the default dental
    /// states when that count is zero. Everything runs on one connection that is opened once.
    /// </summary>
    private void EnsureSchema()
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand createCommand = connection.CreateCommand();
        createCommand.CommandText = StringTable.GetString668();
        createCommand.ExecuteNonQuery();
        // Several of these names are also read by name in GetClinicalRecord. Older database files
        // can lack them, which is why each one is checked and added rather than assumed.
        string[] columns = new string[]
        {
            StringTable.GetString669(),
            StringTable.cL(),
            StringTable.GetString670(),
            StringTable.GetString671(),
            StringTable.GetString672(),
            StringTable.GetString673(),
            StringTable.GetString674()
        };
        foreach (string column in columns)
        {
            // Every column is checked against the same table name and given the same type, both
            // taken from StringTable.
            EnsureColumn(connection, StringTable.GetString675(), column, StringTable.GetString676());
            SqliteCommand countCommand = connection.CreateCommand();
            countCommand.CommandText = StringTable.GetString677();
            // The seed step runs only when the scalar converts to 0. A NULL scalar becomes 0
            // through Convert.ToInt32. Any positive count leaves existing data alone.
            if (Convert.ToInt32(countCommand.ExecuteScalar()) == 0)
            {
                // Passing the open connection to InsertDentalState keeps the seed inside this
                // method's single connection. Each default state is inserted in the order the
                // catalogue returns it.
                List<EstadoDental> defaultStates = CatalogoOdontograma.EstadosPredeterminados();
                foreach (EstadoDental state in defaultStates)
                {
                    InsertDentalState(connection, state);
                }
            }
        }
    }
    /// <summary>
    /// Adds a column only if the table-info query does not list it already, which lets EnsureSchema
    /// run on every start without failing. Table, column and type are spliced into the SQL text
    /// rather than bound as parameters. Callers must therefore pass fixed identifiers like the ones
    /// EnsureSchema uses.
    /// </summary>
    private static void EnsureColumn(SqliteConnection connection, string table, string column, string type)
    {
        SqliteCommand infoCommand = connection.CreateCommand();
        infoCommand.CommandText = StringTable.GetString678() + table + StringTable.GetString679();
        using (SqliteDataReader reader = infoCommand.ExecuteReader())
        {
            while (reader.Read())
            {
                // Column 1 of each table-info row holds the column name. The comparison ignores
                // case, so an existing column named "Notas" matches the request "notas" and
                // nothing is added.
                if (string.Equals(reader.GetString(1), column, StringComparison.OrdinalIgnoreCase))
                {
                    // Returning from inside the using block disposes the reader before the method
                    // exits.
                    return;
                }
            }
        }
        // This point is reached only after the reader has been fully read and disposed, so the
        // change command does not run while the table-info reader is still open.
        SqliteCommand alterCommand = connection.CreateCommand();
        alterCommand.CommandText = $"{StringTable.GetString680()}{table}{StringTable.GetString681()}{column}{StringTable.GetString682()}{type}" + StringTable.GetString683();
        alterCommand.ExecuteNonQuery();
    }
    /// <summary>
    /// Maps patient rows by position 0 to 8. The id and first name are read without a NULL check.
    /// Missing text columns become the StringTable fallback, and a missing birth date becomes
    /// DateTime.MinValue, so callers must treat MinValue as "unknown".
    /// </summary>
    public List<Paciente> GetPatients()
    {
        List<Paciente> patients = new List<Paciente>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.GetString684();
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // DateTime.Parse uses the current culture. A stored date must be in a form that
                // culture accepts, or the whole read throws partway through building the list.
                patients.Add(new Paciente
                {
                    Id = reader.GetInt32(0),
                    Nombre = reader.GetString(1),
                    ApellidoPaterno = reader.IsDBNull(2) ? StringTable.GetString620() : reader.GetString(2),
                    ApellidoMaterno = reader.IsDBNull(3) ? StringTable.GetString620() : reader.GetString(3),
                    FechaNacimiento = ((!reader.IsDBNull(4)) ? DateTime.Parse(reader.GetString(4)) : DateTime.MinValue),
                    Telefono = reader.IsDBNull(5) ? StringTable.GetString620() : reader.GetString(5),
                    Direccion = reader.IsDBNull(6) ? StringTable.GetString620() : reader.GetString(6),
                    Alergias = reader.IsDBNull(7) ? StringTable.GetString620() : reader.GetString(7),
                    Notas = reader.IsDBNull(8) ? StringTable.GetString620() : reader.GetString(8)
                });
            }
            return patients;
        }
    }
    /// <summary>
    /// Binds the eight patient fields. The birth date is written as text with the format from
    /// StringTable, and GetPatients parses that text back. A patient whose date is MinValue is
    /// written as the formatted MinValue, not as NULL.
    /// </summary>
    public void InsertPatient(Paciente patient)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.GetString685();
        command.Parameters.AddWithValue(StringTable.GetString662(), patient.Nombre);
        command.Parameters.AddWithValue(StringTable.GetString686(), patient.ApellidoPaterno);
        command.Parameters.AddWithValue(StringTable.GetString687(), patient.ApellidoMaterno);
        command.Parameters.AddWithValue(StringTable.GetString688(), patient.FechaNacimiento.ToString(StringTable.GetString689()));
        command.Parameters.AddWithValue(StringTable.GetString690(), patient.Telefono);
        command.Parameters.AddWithValue(StringTable.GetString691(), patient.Direccion);
        command.Parameters.AddWithValue(StringTable.GetString692(), patient.Alergias);
        command.Parameters.AddWithValue(StringTable.GetString693(), patient.Notas);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Binds the same eight fields as InsertPatient, under the same parameter names, plus the id. A
    /// patient with an id that matches no row is not inserted; the update simply changes nothing.
    /// </summary>
    public void UpdatePatient(Paciente patient)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.GetString694();
        command.Parameters.AddWithValue(StringTable.GetString662(), patient.Nombre);
        command.Parameters.AddWithValue(StringTable.GetString686(), patient.ApellidoPaterno);
        command.Parameters.AddWithValue(StringTable.GetString687(), patient.ApellidoMaterno);
        command.Parameters.AddWithValue(StringTable.GetString688(), patient.FechaNacimiento.ToString(StringTable.GetString689()));
        command.Parameters.AddWithValue(StringTable.GetString690(), patient.Telefono);
        command.Parameters.AddWithValue(StringTable.GetString691(), patient.Direccion);
        command.Parameters.AddWithValue(StringTable.GetString692(), patient.Alergias);
        command.Parameters.AddWithValue(StringTable.GetString693(), patient.Notas);
        command.Parameters.AddWithValue(StringTable.GetString665(), patient.Id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Runs six commands in order on one connection, each bound to the patient id under the same
    /// parameter name. The order matters when rows in one table refer to rows in another.
    /// </summary>
    public void DeletePatient(int patientId)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        // There is no transaction around the six commands. If one throws, the commands before it
        // stay applied and the ones after it never run.
        SqliteCommand command1 = connection.CreateCommand();
        command1.CommandText = StringTable.GetString695();
        command1.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command1.ExecuteNonQuery();
        SqliteCommand command2 = connection.CreateCommand();
        command2.CommandText = StringTable.GetString696();
        command2.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command2.ExecuteNonQuery();
        SqliteCommand command3 = connection.CreateCommand();
        command3.CommandText = StringTable.GetString697();
        command3.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command3.ExecuteNonQuery();
        SqliteCommand command4 = connection.CreateCommand();
        command4.CommandText = StringTable.GetString698();
        command4.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command4.ExecuteNonQuery();
        SqliteCommand command5 = connection.CreateCommand();
        command5.CommandText = StringTable.GetString699();
        command5.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command5.ExecuteNonQuery();
        SqliteCommand command6 = connection.CreateCommand();
        command6.CommandText = StringTable.GetString700();
        command6.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        command6.ExecuteNonQuery();
    }
    /// <summary>
    /// Binds twenty-two prescription values. The two boolean flags are written as 1 or 0, and the
    /// age, weight, height and blood pressure are passed as the model holds them. No id is
    /// returned.
    /// </summary>
    public void InsertPrescription(Receta prescription)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.GetString701();
        command.Parameters.AddWithValue(StringTable.GetString702(), prescription.PacienteId);
        // The date uses the same format string as patient birth dates, and
        // GetPrescriptionsByPatient parses it back without a NULL check.
        command.Parameters.AddWithValue(StringTable.GetString688(), prescription.Fecha.ToString(StringTable.GetString689()));
        command.Parameters.AddWithValue(StringTable.GetString703(), prescription.Diagnostico);
        command.Parameters.AddWithValue(StringTable.GetString704(), prescription.Medicamentos);
        command.Parameters.AddWithValue(StringTable.GetString705(), prescription.IndicacionesGenerales);
        command.Parameters.AddWithValue(StringTable.GetString706(), prescription.NombreMedico);
        command.Parameters.AddWithValue(StringTable.GetString707(), prescription.Cedula);
        command.Parameters.AddWithValue(StringTable.GetString708(), prescription.Especialidad);
        command.Parameters.AddWithValue(StringTable.GetString709(), prescription.Universidad);
        command.Parameters.AddWithValue(StringTable.GetString710(), prescription.CedulaEspecialidad);
        command.Parameters.AddWithValue(StringTable.GetString711(), prescription.Certificaciones);
        command.Parameters.AddWithValue(StringTable.GetString712(), prescription.NombreInstitucion);
        command.Parameters.AddWithValue(StringTable.GetString713(), prescription.DireccionInstitucion);
        command.Parameters.AddWithValue(StringTable.GetString714(), prescription.TelefonoInstitucion);
        command.Parameters.AddWithValue(StringTable.GetString715(), prescription.ExtensionInstitucion);
        command.Parameters.AddWithValue(StringTable.GetString716(), prescription.HorarioCitas);
        // GetPrescriptionsByPatient treats only the value 1 as true, so the flags written here as
        // 1 or 0 read back to the same booleans.
        command.Parameters.AddWithValue(StringTable.GetString717(), prescription.EsControlada ? 1 : 0);
        command.Parameters.AddWithValue(StringTable.GetString718(), prescription.EdadAlMomento);
        command.Parameters.AddWithValue(StringTable.GetString719(), prescription.MostrarSignosVitales ? 1 : 0);
        command.Parameters.AddWithValue(StringTable.GetString720(), prescription.Peso);
        command.Parameters.AddWithValue(StringTable.GetString721(), prescription.Talla);
        command.Parameters.AddWithValue(StringTable.GetString722(), prescription.PresionArterial);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reads prescriptions for one patient by column position 0 to 22. The query must therefore
    /// return columns in exactly the order of the initializer below. Adding or reordering a column
    /// in the command text shifts every later field.
    /// </summary>
    public List<Receta> GetPrescriptionsByPatient(int patientId)
    {
        List<Receta> prescriptions = new List<Receta>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.GetString723();
            command.Parameters.AddWithValue(StringTable.GetString665(), patientId);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // Text columns fall back to the StringTable value when NULL. The flags at
                // positions 17 and 19 are true only for the value 1, so a stored 2 reads as false.
                // A NULL age at position 18 becomes 0. The date at position 2 has no NULL check.
                prescriptions.Add(new Receta
                {
                    Id = reader.GetInt32(0),
                    PacienteId = reader.GetInt32(1),
                    Fecha = DateTime.Parse(reader.GetString(2)),
                    Diagnostico = reader.IsDBNull(3) ? StringTable.GetString620() : reader.GetString(3),
                    Medicamentos = reader.IsDBNull(4) ? StringTable.GetString620() : reader.GetString(4),
                    IndicacionesGenerales = reader.IsDBNull(5) ? StringTable.GetString620() : reader.GetString(5),
                    NombreMedico = reader.IsDBNull(6) ? StringTable.GetString620() : reader.GetString(6),
                    Cedula = reader.IsDBNull(7) ? StringTable.GetString620() : reader.GetString(7),
                    Especialidad = reader.IsDBNull(8) ? StringTable.GetString620() : reader.GetString(8),
                    Universidad = reader.IsDBNull(9) ? StringTable.GetString620() : reader.GetString(9),
                    CedulaEspecialidad = reader.IsDBNull(10) ? StringTable.GetString620() : reader.GetString(10),
                    Certificaciones = reader.IsDBNull(11) ? StringTable.GetString620() : reader.GetString(11),
                    NombreInstitucion = reader.IsDBNull(12) ? StringTable.GetString620() : reader.GetString(12),
                    DireccionInstitucion = reader.IsDBNull(13) ? StringTable.GetString620() : reader.GetString(13),
                    TelefonoInstitucion = reader.IsDBNull(14) ? StringTable.GetString620() : reader.GetString(14),
                    ExtensionInstitucion = reader.IsDBNull(15) ? StringTable.GetString620() : reader.GetString(15),
                    HorarioCitas = reader.IsDBNull(16) ? StringTable.GetString620() : reader.GetString(16),
                    EsControlada = (!reader.IsDBNull(17) && reader.GetInt32(17) == 1),
                    EdadAlMomento = (reader.IsDBNull(18) ? 0 : reader.GetInt32(18)),
                    MostrarSignosVitales = (!reader.IsDBNull(19) && reader.GetInt32(19) == 1),
                    Peso = reader.IsDBNull(20) ? StringTable.GetString620() : reader.GetString(20),
                    Talla = reader.IsDBNull(21) ? StringTable.GetString620() : reader.GetString(21),
                    PresionArterial = reader.IsDBNull(22) ? StringTable.GetString620() : reader.GetString(22)
                });
            }
            return prescriptions;
        }
    }
    /// <summary>
    /// Returns the first row for the patient, or null when there is none. SaveClinicalRecord relies
    /// on that null to choose between insert and update. Columns are looked up by name, so their
    /// order in the query does not matter, but each name must exist in the result or GetOrdinal
    /// throws.
    /// </summary>
    public HistoriaClinica GetClinicalRecord(int patientId)
    {
        using (SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString))
        {
            sqliteConnection.Open();
            SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
            sqliteCommand.CommandText = StringTable.GetString724();
            sqliteCommand.Parameters.AddWithValue(StringTable.GetString665(), patientId);
            using SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader();
            // Only one row is read. If the query returns several records for a patient, the first
            // in query order wins.
            if (sqliteDataReader.Read())
            {
                return new HistoriaClinica
                {
                    Id = sqliteDataReader.GetInt32(sqliteDataReader.GetOrdinal(StringTable.bU())),
                    PacienteId = sqliteDataReader.GetInt32(sqliteDataReader.GetOrdinal(StringTable.cm())),
                    FechaCreacion = ReadDate(StringTable.GetString725()),
                    FechaActualizacion = ReadDate(StringTable.GetString726()),
                    MotivoConsulta = ReadString(StringTable.GetString669()),
                    AntecedentesHeredoFamiliares = ReadString(StringTable.GetString727()),
                    AntecedentesPersonalesNoPatologicos = ReadString(StringTable.GetString728()),
                    AntecedentesPersonalesPatologicos = ReadString(StringTable.GetString729()),
                    Alergias = ReadString(StringTable.cL()),
                    MedicamentosActuales = ReadString(StringTable.GetString670()),
                    AntecedentesOdontologicos = ReadString(StringTable.GetString671()),
                    HabitosBucales = ReadString(StringTable.GetString672()),
                    PadecimientoActual = ReadString(StringTable.GetString730()),
                    TensionArterial = ReadString(StringTable.Dd()),
                    FrecuenciaCardiaca = ReadString(StringTable.GetString731()),
                    FrecuenciaRespiratoria = ReadString(StringTable.GetString732()),
                    Temperatura = ReadString(StringTable.GetString733()),
                    Peso = ReadString(StringTable.cz()),
                    Talla = ReadString(StringTable.DA()),
                    ExploracionExtraoral = ReadString(StringTable.GetString673()),
                    ExploracionIntraoral = ReadString(StringTable.GetString674()),
                    ExploracionFisicaNotas = ReadString(StringTable.GetString734()),
                    ResultadosEstudios = ReadString(StringTable.GetString735()),
                    Diagnosticos = ReadString(StringTable.GetString736()),
                    Pronostico = ReadString(StringTable.GetString737()),
                    PlanTratamiento = ReadString(StringTable.GetString738())
                };
            }
            // Reached only when Read returned false. The local functions below come after this
            // statement but are still callable above, because C# local functions are visible
            // throughout their enclosing block.
            return null;

            // Captures the open reader from the enclosing method, so it only works while that
            // reader is positioned on a row. NULL becomes the StringTable fallback text.
            string ReadString(string column)
            {
                int ordinal = sqliteDataReader.GetOrdinal(column);
                if (!sqliteDataReader.IsDBNull(ordinal))
                {
                    return sqliteDataReader.GetString(ordinal);
                }
                return StringTable.GetString620();
            }

            // A NULL date becomes the current local time rather than a sentinel value. A record
            // with no stored dates therefore looks as if it was created and updated at the moment
            // it was read.
            DateTime ReadDate(string column)
            {
                int ordinal = sqliteDataReader.GetOrdinal(column);
                if (!sqliteDataReader.IsDBNull(ordinal))
                {
                    return DateTime.Parse(sqliteDataReader.GetString(ordinal));
                }
                return DateTime.Now;
            }
        }
    }
    /// <summary>
    /// Chooses insert or update by first loading any existing record for the patient. That check
    /// uses its own connection, which is closed before this method opens its own. The record's own
    /// Id is not used; the patient id identifies the record.
    /// </summary>
    public void SaveClinicalRecord(HistoriaClinica record)
    {
        // When no record exists yet, the null result selects the insert branch below. Between this
        // check and the write there is no lock, so two concurrent saves for the same new patient
        // could both choose insert.
        HistoriaClinica historiaClinica = GetClinicalRecord(record.PacienteId);
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        if (historiaClinica == null)
        {
            command.CommandText = StringTable.GetString739();
            // Only the insert branch binds this extra timestamp, so the update command text must
            // not reference it.
            command.Parameters.AddWithValue(StringTable.GetString740(), DateTime.Now.ToString(StringTable.GetString741()));
        }
        else
        {
            command.CommandText = StringTable.GetString742();
        }
        // From here on both branches bind the same parameters. The update command therefore
        // identifies the row by the patient id bound here.
        command.Parameters.AddWithValue(StringTable.GetString702(), record.PacienteId);
        // The current time is formatted again here, separately from the insert-only value above.
        // The two stamps can differ slightly on a new record.
        command.Parameters.AddWithValue(StringTable.GetString743(), DateTime.Now.ToString(StringTable.GetString741()));
        command.Parameters.AddWithValue(StringTable.GetString744(), record.MotivoConsulta);
        command.Parameters.AddWithValue(StringTable.GetString745(), record.AntecedentesHeredoFamiliares);
        command.Parameters.AddWithValue(StringTable.GetString746(), record.AntecedentesPersonalesNoPatologicos);
        command.Parameters.AddWithValue(StringTable.GetString747(), record.AntecedentesPersonalesPatologicos);
        command.Parameters.AddWithValue(StringTable.GetString692(), record.Alergias);
        command.Parameters.AddWithValue(StringTable.GetString748(), record.MedicamentosActuales);
        command.Parameters.AddWithValue(StringTable.StringAt749(), record.AntecedentesOdontologicos);
        command.Parameters.AddWithValue(StringTable.StringAt750(), record.HabitosBucales);
        command.Parameters.AddWithValue(StringTable.StringAt751(), record.PadecimientoActual);
        command.Parameters.AddWithValue(StringTable.StringAt752(), record.TensionArterial);
        command.Parameters.AddWithValue(StringTable.StringAt753(), record.FrecuenciaCardiaca);
        command.Parameters.AddWithValue(StringTable.StringAt754(), record.FrecuenciaRespiratoria);
        command.Parameters.AddWithValue(StringTable.StringAt755(), record.Temperatura);
        command.Parameters.AddWithValue(StringTable.GetString720(), record.Peso);
        command.Parameters.AddWithValue(StringTable.GetString721(), record.Talla);
        command.Parameters.AddWithValue(StringTable.StringAt756(), record.ExploracionExtraoral);
        command.Parameters.AddWithValue(StringTable.StringAt757(), record.ExploracionIntraoral);
        command.Parameters.AddWithValue(StringTable.StringAt758(), record.ExploracionFisicaNotas);
        command.Parameters.AddWithValue(StringTable.StringAt759(), record.ResultadosEstudios);
        command.Parameters.AddWithValue(StringTable.StringAt760(), record.Diagnosticos);
        command.Parameters.AddWithValue(StringTable.StringAt761(), record.Pronostico);
        command.Parameters.AddWithValue(StringTable.StringAt762(), record.PlanTratamiento);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reads every treatment and looks up the id, name and price columns by name. The price is
    /// stored as a floating-point number and turned into a decimal; NULL becomes zero. For example,
    /// 350.5 read as a double becomes 350.5m.
    /// </summary>
    public List<Tratamiento> GetTreatments()
    {
        List<Tratamiento> treatments = new List<Tratamiento>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt763();
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The price ordinal is looked up again for every row, although it is the same for
                // all rows of one reader.
                int ordinal = reader.GetOrdinal(StringTable.Cg());
                treatments.Add(new Tratamiento
                {
                    Id = reader.GetInt32(reader.GetOrdinal(StringTable.bU())),
                    Nombre = reader.GetString(reader.GetOrdinal(StringTable.bu())),
                    Precio = (reader.IsDBNull(ordinal) ? decimal.Zero : Convert.ToDecimal(reader.GetDouble(ordinal)))
                });
            }
            return treatments;
        }
    }
    /// <summary>
    /// The price is cast from decimal to double before binding, matching the double read in
    /// GetTreatments. Values with more significant digits than a double holds lose precision on the
    /// way through.
    /// </summary>
    public void InsertTreatment(Tratamiento treatment)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt764();
        command.Parameters.AddWithValue(StringTable.GetString662(), treatment.Nombre);
        // Convert.ToDecimal(double) rounds to about 15 significant digits when reading back. A
        // price like 199.99m survives the round trip unchanged, but very long decimals may not.
        command.Parameters.AddWithValue(StringTable.StringAt765(), (double)treatment.Precio);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Binds the name, the price cast to double, and the id. Only those two fields can change
    /// through this call.
    /// </summary>
    public void UpdateTreatment(Tratamiento treatment)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt766();
        command.Parameters.AddWithValue(StringTable.GetString662(), treatment.Nombre);
        command.Parameters.AddWithValue(StringTable.StringAt765(), (double)treatment.Precio);
        command.Parameters.AddWithValue(StringTable.GetString665(), treatment.Id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes one treatment by id. Rows elsewhere that name the treatment are not touched by this
    /// call.
    /// </summary>
    public void DeleteTreatment(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt767();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Maps every dental state by column name. Text NULLs become the StringTable fallback, flags
    /// are true only for 1, and a NULL order becomes 0. The list comes back in the order the query
    /// returns the rows.
    /// </summary>
    public List<EstadoDental> GetDentalStates()
    {
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt768();
        using SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader();
        List<EstadoDental> list = new List<EstadoDental>();
        while (sqliteDataReader.Read())
        {
            // The order column's ordinal is resolved once per row before building the object.
            // Orden is read inline, while the other columns use the local helpers.
            int ordinal = sqliteDataReader.GetOrdinal(StringTable.StringAt769());
            list.Add(new EstadoDental
            {
                Id = sqliteDataReader.GetInt32(sqliteDataReader.GetOrdinal(StringTable.bU())),
                Codigo = ReadString(StringTable.StringAt770()),
                Nombre = ReadString(StringTable.bu()),
                ColorHex = ReadString(StringTable.StringAt771()),
                EsDeDienteCompleto = ReadFlag(StringTable.StringAt772()),
                Simbolo = ReadString(StringTable.StringAt773()),
                Texto = ReadString(StringTable.StringAt774()),
                Activo = ReadFlag(StringTable.StringAt775()),
                Orden = (sqliteDataReader.IsDBNull(ordinal) ? 0 : sqliteDataReader.GetInt32(ordinal))
            });
        }
        return list;

        // Only valid while the enclosing reader is positioned on a row. Returns the fallback text
        // when the column is NULL.
        string ReadString(string column)
        {
            int columnOrdinal = sqliteDataReader.GetOrdinal(column);
            if (!sqliteDataReader.IsDBNull(columnOrdinal))
            {
                return sqliteDataReader.GetString(columnOrdinal);
            }
            return StringTable.GetString620();
        }

        // NULL and any integer other than 1 read as false, so the stored value must be exactly 1
        // for true.
        bool ReadFlag(string column)
        {
            int columnOrdinal = sqliteDataReader.GetOrdinal(column);
            if (!sqliteDataReader.IsDBNull(columnOrdinal))
            {
                return sqliteDataReader.GetInt32(columnOrdinal) == 1;
            }
            return false;
        }
    }
    /// <summary>
    /// An Id of 0 marks a new state. The method gives it a code when it has none, sets its order
    /// from a scalar query, inserts it, and returns the scalar that InsertDentalState yields. Any
    /// other Id updates the existing row and returns that same Id.
    /// </summary>
    public int SaveDentalState(EstadoDental state)
    {
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        if (state.Id == 0)
        {
            // Null, empty or whitespace-only codes are all replaced. A caller-supplied code is
            // kept as given.
            if (string.IsNullOrWhiteSpace(state.Codigo))
            {
                // The generated code is the StringTable prefix followed by the first ten
                // characters of a new GUID, formatted with the StringTable format string and
                // uppercased. Standard GUID formats are at least 32 characters long, so taking ten
                // never runs past the end.
                state.Codigo = StringTable.StringAt776() + Guid.NewGuid().ToString(StringTable.GetString650()).Substring(0, 10).ToUpper();
            }
            SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
            sqliteCommand.CommandText = StringTable.StringAt777();
            // The state object passed in is changed here: its Orden now holds the scalar from this
            // query. A NULL scalar becomes 0.
            state.Orden = Convert.ToInt32(sqliteCommand.ExecuteScalar());
            // Both the generated code and the new order are written back onto the caller's object
            // before the insert, so the caller sees them after the call returns.
            return InsertDentalState(sqliteConnection, state);
        }
        // The update binds only the name, colour, symbol, text, active flag and id. The code, the
        // whole-tooth flag and the order keep their stored values whatever the object holds.
        SqliteCommand sqliteCommand2 = sqliteConnection.CreateCommand();
        sqliteCommand2.CommandText = StringTable.StringAt778();
        sqliteCommand2.Parameters.AddWithValue(StringTable.GetString662(), state.Nombre);
        sqliteCommand2.Parameters.AddWithValue(StringTable.StringAt779(), state.ColorHex);
        sqliteCommand2.Parameters.AddWithValue(StringTable.StringAt780(), state.Simbolo);
        sqliteCommand2.Parameters.AddWithValue(StringTable.StringAt781(), state.Texto);
        sqliteCommand2.Parameters.AddWithValue(StringTable.StringAt782(), state.Activo ? 1 : 0);
        sqliteCommand2.Parameters.AddWithValue(StringTable.GetString665(), state.Id);
        sqliteCommand2.ExecuteNonQuery();
        return state.Id;
    }
    /// <summary>
    /// Shared by the seeding in EnsureSchema and by SaveDentalState, so it takes an already open
    /// connection rather than opening one. It binds all eight state fields, with the booleans as 1
    /// or 0. It returns the command's first scalar as an int, which SaveDentalState hands to its
    /// caller as the new id.
    /// </summary>
    private static int InsertDentalState(SqliteConnection connection, EstadoDental state)
    {
        SqliteCommand sqliteCommand = connection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt783();
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt784(), state.Codigo);
        sqliteCommand.Parameters.AddWithValue(StringTable.GetString662(), state.Nombre);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt779(), state.ColorHex);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt785(), state.EsDeDienteCompleto ? 1 : 0);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt780(), state.Simbolo);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt781(), state.Texto);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt782(), state.Activo ? 1 : 0);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt786(), state.Orden);
        return Convert.ToInt32(sqliteCommand.ExecuteScalar());
    }
    /// <summary>
    /// Reads the marks for one patient and chart type by position: 0 is the tooth number, 1 the
    /// face, 2 the state. NULL checks are absent, so the face and state columns must always hold
    /// text.
    /// </summary>
    public List<MarcaOdontograma> GetToothMarks(int patientId, string chartType)
    {
        List<MarcaOdontograma> marks = new List<MarcaOdontograma>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt787();
            command.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
            command.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                marks.Add(new MarcaOdontograma
                {
                    Pieza = reader.GetInt32(0),
                    Cara = reader.GetString(1),
                    Estado = reader.GetString(2)
                });
            }
            return marks;
        }
    }
    /// <summary>
    /// Writes the state for one tooth face, then refreshes the chart's timestamp row on the same
    /// connection.
    /// </summary>
    public void UpdateToothMark(int patientId, string chartType, int tooth, string face, string state)
    {
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt790();
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt791(), tooth);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt792(), face);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt793(), state);
        sqliteCommand.ExecuteNonQuery();
        // Every method that changes marks ends with this call, so the chart's stored time moves
        // forward after each change.
        TouchChart(sqliteConnection, patientId, chartType);
    }
    /// <summary>
    /// Adds a mark for one tooth face without binding a state, then refreshes the chart. Whatever
    /// state the new row gets comes from the command text.
    /// </summary>
    public void InsertToothMark(int patientId, string chartType, int tooth, string face)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand sqliteCommand = connection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt794();
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt791(), tooth);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt792(), face);
        sqliteCommand.ExecuteNonQuery();
        TouchChart(connection, patientId, chartType);
    }
    /// <summary>
    /// Counts marks that match the patient, chart, tooth and state. A count above zero runs one
    /// command and zero runs the other, so calling this twice with the same arguments undoes the
    /// first call.
    /// </summary>
    public void ToggleToothMark(int patientId, string chartType, int tooth, string state)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand countCommand = connection.CreateCommand();
        countCommand.CommandText = StringTable.StringAt795();
        countCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        countCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        countCommand.Parameters.AddWithValue(StringTable.StringAt791(), tooth);
        countCommand.Parameters.AddWithValue(StringTable.StringAt793(), state);
        // Any positive count counts as existing, so two duplicate rows take the same branch as
        // one.
        bool exists = Convert.ToInt32(countCommand.ExecuteScalar()) > 0;
        SqliteCommand changeCommand = connection.CreateCommand();
        // Both commands receive the same four parameters, so each command text may use any of
        // them.
        changeCommand.CommandText = (exists ? StringTable.StringAt797() : StringTable.StringAt796());
        changeCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        changeCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        changeCommand.Parameters.AddWithValue(StringTable.StringAt791(), tooth);
        changeCommand.Parameters.AddWithValue(StringTable.StringAt793(), state);
        changeCommand.ExecuteNonQuery();
        TouchChart(connection, patientId, chartType);
    }
    /// <summary>
    /// Removes marks for a whole tooth: the face is not bound, so every face of that tooth in the
    /// chart is affected. The chart timestamp is refreshed afterwards.
    /// </summary>
    public void RemoveToothMark(int patientId, string chartType, int tooth)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt798();
        command.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        command.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        command.Parameters.AddWithValue(StringTable.StringAt791(), tooth);
        command.ExecuteNonQuery();
        TouchChart(connection, patientId, chartType);
    }
    /// <summary>
    /// The argument order here is patient, state, chart type, unlike the other mark methods, which
    /// take the chart type second. Callers must pass the values in this order.
    /// </summary>
    public void ClearToothMarkState(int patientId, string state, string chartType)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt799();
        command.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        // The state and chart type use parameter names that the other mark methods do not use, so
        // this command text must refer to those names.
        command.Parameters.AddWithValue(StringTable.StringAt800(), state);
        command.Parameters.AddWithValue(StringTable.StringAt801(), chartType);
        command.ExecuteNonQuery();
        TouchChart(connection, patientId, chartType);
    }
    /// <summary>
    /// Returns only the first row of the query. Column 0 is the next appointment and column 1 its
    /// notes. With no row it returns a null date and the fallback notes, so callers check the date
    /// for null rather than checking for an exception.
    /// </summary>
    public (DateTime? ProximaCita, string Notas) GetLatestAppointment(int patientId, string chartType)
    {
        using (SqliteConnection connection = new SqliteConnection(connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt802();
            command.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
            command.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    string notas = reader.IsDBNull(1) ? StringTable.GetString620() : reader.GetString(1);
                    // A NULL date stays null; otherwise the text is parsed with the current
                    // culture.
                    return (reader.IsDBNull(0) ? null : DateTime.Parse(reader.GetString(0)), notas);
                }
                return (null, StringTable.GetString620());
            }
        }
    }
    /// <summary>
    /// Adds one history entry stamped with the current time. Unlike the mark methods, it does not
    /// refresh the chart timestamp.
    /// </summary>
    public void RecordToothHistory(int patientId, string chartType, string notes)
    {
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt803();
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt804(), DateTime.Now.ToString(StringTable.GetString741()));
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt805(), notes);
        sqliteCommand.ExecuteNonQuery();
    }
    /// <summary>
    /// Runs on the caller's open connection with the patient, chart type and current time. Its
    /// command therefore runs right after the mark change on that same connection.
    /// </summary>
    private static void TouchChart(SqliteConnection connection, int patientId, string chartType)
    {
        SqliteCommand sqliteCommand = connection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt806();
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt788(), patientId);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt789(), chartType);
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt804(), DateTime.Now.ToString(StringTable.GetString741()));
        sqliteCommand.ExecuteNonQuery();
    }
    /// <summary>
    /// Shared by the budget, line item and payment readers. It reads a floating-point column as a
    /// decimal and turns NULL into zero, so a missing total and a real total of 0 look the same.
    /// </summary>
    private static decimal ReadDecimal(SqliteDataReader reader, string column)
    {
        int ordinal = reader.GetOrdinal(column);
        if (!reader.IsDBNull(ordinal))
        {
            // For example, a stored 1200.75 comes back as 1200.75m. Convert.ToDecimal keeps about
            // 15 significant digits of the double.
            return Convert.ToDecimal(reader.GetDouble(ordinal));
        }
        return decimal.Zero;
    }
    /// <summary>
    /// Shared helper that returns the column's text, or the StringTable fallback for NULL. The
    /// budget, line item and payment readers use it.
    /// </summary>
    private static string ReadText(SqliteDataReader reader, string column)
    {
        int ordinal = reader.GetOrdinal(column);
        if (!reader.IsDBNull(ordinal))
        {
            return reader.GetString(ordinal);
        }
        return StringTable.GetString620();
    }
    /// <summary>
    /// Reads the budgets for one patient by column name. The date text is parsed with
    /// DateTime.Parse, so an unparsable value throws and ends the whole read. Total and Pagado are
    /// read from the result, but neither InsertBudget nor UpdateBudget in this class writes them.
    /// </summary>
    public List<Presupuesto> GetBudgets(int patientId)
    {
        List<Presupuesto> budgets = new List<Presupuesto>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt807();
            command.Parameters.AddWithValue(StringTable.GetString665(), patientId);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                budgets.Add(new Presupuesto
                {
                    Id = reader.GetInt32(reader.GetOrdinal(StringTable.bU())),
                    PacienteId = reader.GetInt32(reader.GetOrdinal(StringTable.cm())),
                    Fecha = DateTime.Parse(ReadText(reader, StringTable.cN())),
                    Estado = ReadText(reader, StringTable.DL()),
                    Notas = ReadText(reader, StringTable.cl()),
                    Total = ReadDecimal(reader, StringTable.Dl()),
                    Pagado = ReadDecimal(reader, StringTable.DM())
                });
            }
            return budgets;
        }
    }
    /// <summary>
    /// Binds the patient, date, state and notes, and returns the command's scalar as an int.
    /// Callers use it to link line items and payments to the new budget.
    /// </summary>
    public int InsertBudget(Presupuesto budget)
    {
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt808();
        sqliteCommand.Parameters.AddWithValue(StringTable.GetString702(), budget.PacienteId);
        sqliteCommand.Parameters.AddWithValue(StringTable.GetString688(), budget.Fecha.ToString(StringTable.GetString689()));
        sqliteCommand.Parameters.AddWithValue(StringTable.StringAt793(), budget.Estado);
        sqliteCommand.Parameters.AddWithValue(StringTable.GetString693(), budget.Notas);
        // Convert.ToInt32 throws if the scalar cannot be converted, so the command text must
        // return a value.
        return Convert.ToInt32(sqliteCommand.ExecuteScalar());
    }
    /// <summary>
    /// Updates only the date, state and notes. The patient a budget belongs to cannot be changed
    /// through this method.
    /// </summary>
    public void UpdateBudget(Presupuesto budget)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt809();
        command.Parameters.AddWithValue(StringTable.GetString688(), budget.Fecha.ToString(StringTable.GetString689()));
        command.Parameters.AddWithValue(StringTable.StringAt793(), budget.Estado);
        command.Parameters.AddWithValue(StringTable.GetString693(), budget.Notas);
        command.Parameters.AddWithValue(StringTable.GetString665(), budget.Id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes a budget by id. Its line items and payments have their own delete methods, which
    /// this call does not invoke.
    /// </summary>
    public void DeleteBudget(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt810();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reads the line items of one budget by column name. The price goes through ReadDecimal, and
    /// the done flag is true only for the value 1.
    /// </summary>
    public List<PresupuestoDetalle> GetBudgetDetails(int budgetId)
    {
        List<PresupuestoDetalle> details = new List<PresupuestoDetalle>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt811();
            command.Parameters.AddWithValue(StringTable.GetString665(), budgetId);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // The done-flag ordinal is looked up before the object is built, so the flag can
                // be NULL-checked inline.
                int ordinal = reader.GetOrdinal(StringTable.Do());
                details.Add(new PresupuestoDetalle
                {
                    Id = reader.GetInt32(reader.GetOrdinal(StringTable.bU())),
                    PresupuestoId = reader.GetInt32(reader.GetOrdinal(StringTable.DN())),
                    Pieza = ReadText(reader, StringTable.Dn()),
                    Tratamiento = ReadText(reader, StringTable.DO()),
                    Precio = ReadDecimal(reader, StringTable.Cg()),
                    Realizado = (!reader.IsDBNull(ordinal) && reader.GetInt32(ordinal) == 1)
                });
            }
            return details;
        }
    }
    /// <summary>
    /// Binds the budget id, tooth, treatment, price and done flag. The price is cast to double and
    /// the flag written as 1 or 0, matching how GetBudgetDetails reads them.
    /// </summary>
    public void InsertBudgetDetail(PresupuestoDetalle detail)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt812();
        command.Parameters.AddWithValue(StringTable.StringAt813(), detail.PresupuestoId);
        command.Parameters.AddWithValue(StringTable.StringAt791(), detail.Pieza);
        command.Parameters.AddWithValue(StringTable.StringAt814(), detail.Tratamiento);
        command.Parameters.AddWithValue(StringTable.StringAt765(), (double)detail.Precio);
        command.Parameters.AddWithValue(StringTable.StringAt815(), detail.Realizado ? 1 : 0);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Changes only the done flag of one line item, written as 1 or 0.
    /// </summary>
    public void SetBudgetDetailDone(int id, bool done)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt816();
        command.Parameters.AddWithValue(StringTable.StringAt815(), done ? 1 : 0);
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes one line item by id. Any total the budget query works out reflects this only when it
    /// is read again.
    /// </summary>
    public void DeleteBudgetDetail(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt817();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reads the payments of one budget by column name. The amount goes through ReadDecimal and the
    /// payment method through ReadText. The date is parsed, so an unparsable value throws.
    /// </summary>
    public List<Abono> GetPayments(int budgetId)
    {
        List<Abono> payments = new List<Abono>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt818();
            command.Parameters.AddWithValue(StringTable.GetString665(), budgetId);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                payments.Add(new Abono
                {
                    Id = reader.GetInt32(reader.GetOrdinal(StringTable.bU())),
                    PresupuestoId = reader.GetInt32(reader.GetOrdinal(StringTable.DN())),
                    Fecha = DateTime.Parse(ReadText(reader, StringTable.cN())),
                    Monto = ReadDecimal(reader, StringTable.Dp()),
                    FormaPago = ReadText(reader, StringTable.DQ())
                });
            }
            return payments;
        }
    }
    /// <summary>
    /// The date uses the same format string as budgets and notes, and the amount is cast to double
    /// before binding.
    /// </summary>
    public void InsertPayment(Abono payment)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt819();
        command.Parameters.AddWithValue(StringTable.StringAt813(), payment.PresupuestoId);
        command.Parameters.AddWithValue(StringTable.GetString688(), payment.Fecha.ToString(StringTable.GetString689()));
        // The amount is cast to double before binding, matching the double that ReadDecimal reads
        // back.
        command.Parameters.AddWithValue(StringTable.StringAt820(), (double)payment.Monto);
        command.Parameters.AddWithValue(StringTable.StringAt821(), payment.FormaPago);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes one payment by id.
    /// </summary>
    public void DeletePayment(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt822();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reads the progress notes for one patient by column name. Empty or whitespace
    /// next-appointment text becomes null instead of being parsed. The note date is always parsed
    /// and must be valid.
    /// </summary>
    public List<NotaEvolucion> GetProgressNotes(int patientId)
    {
        List<NotaEvolucion> list = new List<NotaEvolucion>();
        using SqliteConnection sqliteConnection = new SqliteConnection(this.connectionString);
        sqliteConnection.Open();
        SqliteCommand sqliteCommand = sqliteConnection.CreateCommand();
        sqliteCommand.CommandText = StringTable.StringAt823();
        sqliteCommand.Parameters.AddWithValue(StringTable.GetString665(), patientId);
        using SqliteDataReader sqliteDataReader = sqliteCommand.ExecuteReader();
        while (sqliteDataReader.Read())
        {
            // The next-appointment text is read before the object is built, so it can be tested
            // for blank text and parsed only when it holds something.
            string text = ReadString(StringTable.DF());
            list.Add(new NotaEvolucion
            {
                Id = sqliteDataReader.GetInt32(sqliteDataReader.GetOrdinal(StringTable.bU())),
                PacienteId = sqliteDataReader.GetInt32(sqliteDataReader.GetOrdinal(StringTable.cm())),
                Fecha = DateTime.Parse(ReadString(StringTable.cN())),
                PiezasDentales = ReadString(StringTable.DC()),
                Procedimiento = ReadString(StringTable.Dc()),
                Anestesia = ReadString(StringTable.DD()),
                TensionArterial = ReadString(StringTable.Dd()),
                Observaciones = ReadString(StringTable.DE()),
                Indicaciones = ReadString(StringTable.De()),
                ProximaCita = string.IsNullOrWhiteSpace(text) ? null : DateTime.Parse(text)
            });
        }
        return list;

        // Same NULL rule as the other helpers: the column's text, or the StringTable fallback.
        string ReadString(string column)
        {
            int ordinal = sqliteDataReader.GetOrdinal(column);
            if (!sqliteDataReader.IsDBNull(ordinal))
            {
                return sqliteDataReader.GetString(ordinal);
            }
            return StringTable.GetString620();
        }
    }
    /// <summary>
    /// Uses the shared parameter builder, so insert and update bind the note fields in the same
    /// way.
    /// </summary>
    public void InsertProgressNote(NotaEvolucion note)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt824();
        // The command text must use exactly the parameter names that AddNoteParameters binds.
        AddNoteParameters(command, note);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Adds the id after the shared parameters. The update command text therefore sees every field
    /// name and the id.
    /// </summary>
    public void UpdateProgressNote(NotaEvolucion note)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt825();
        AddNoteParameters(command, note);
        command.Parameters.AddWithValue(StringTable.GetString665(), note.Id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes one note by id.
    /// </summary>
    public void DeleteProgressNote(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt826();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Binds every note field except the id. A missing next appointment is bound as DBNull.Value,
    /// so it is stored as NULL rather than as a formatted date. GetProgressNotes reads that NULL
    /// back as null.
    /// </summary>
    private static void AddNoteParameters(SqliteCommand command, NotaEvolucion note)
    {
        command.Parameters.AddWithValue(StringTable.GetString702(), note.PacienteId);
        command.Parameters.AddWithValue(StringTable.GetString688(), note.Fecha.ToString(StringTable.GetString689()));
        command.Parameters.AddWithValue(StringTable.StringAt827(), note.PiezasDentales);
        command.Parameters.AddWithValue(StringTable.StringAt828(), note.Procedimiento);
        command.Parameters.AddWithValue(StringTable.StringAt829(), note.Anestesia);
        command.Parameters.AddWithValue(StringTable.StringAt752(), note.TensionArterial);
        command.Parameters.AddWithValue(StringTable.StringAt805(), note.Observaciones);
        command.Parameters.AddWithValue(StringTable.GetString705(), note.Indicaciones);
        // The conditional has a string in one branch and DBNull in the other, so both are passed
        // as object to AddWithValue.
        command.Parameters.AddWithValue(StringTable.StringAt830(), note.ProximaCita.HasValue ? note.ProximaCita.Value.ToString(StringTable.GetString689()) : DBNull.Value);
    }
    /// <summary>
    /// Reads documents by position 0 to 5. A NULL added-date becomes the current time, so such a
    /// document appears to have been added at the moment it was read.
    /// </summary>
    public List<DocumentoPaciente> GetPatientDocuments(int patientId)
    {
        List<DocumentoPaciente> documents = new List<DocumentoPaciente>();
        using (SqliteConnection connection = new SqliteConnection(this.connectionString))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = StringTable.StringAt831();
            command.Parameters.AddWithValue(StringTable.GetString665(), patientId);
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                documents.Add(new DocumentoPaciente
                {
                    Id = reader.GetInt32(0),
                    PacienteId = reader.GetInt32(1),
                    Descripcion = reader.IsDBNull(2) ? StringTable.GetString620() : reader.GetString(2),
                    TipoDocumento = reader.IsDBNull(3) ? StringTable.GetString620() : reader.GetString(3),
                    RutaOArchivo = reader.IsDBNull(4) ? StringTable.GetString620() : reader.GetString(4),
                    FechaAgregado = ((!reader.IsDBNull(5)) ? DateTime.Parse(reader.GetString(5)) : DateTime.Now)
                });
            }
            return documents;
        }
    }
    /// <summary>
    /// Binds the patient, description, type, path or file, and the added date. The date is
    /// formatted with the same format string used for timestamps, not the one used for plain dates
    /// elsewhere in this class.
    /// </summary>
    public void InsertPatientDocument(DocumentoPaciente document)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt832();
        command.Parameters.AddWithValue(StringTable.GetString702(), document.PacienteId);
        command.Parameters.AddWithValue(StringTable.StringAt833(), document.Descripcion);
        command.Parameters.AddWithValue(StringTable.StringAt834(), document.TipoDocumento);
        command.Parameters.AddWithValue(StringTable.StringAt835(), document.RutaOArchivo);
        command.Parameters.AddWithValue(StringTable.GetString688(), document.FechaAgregado.ToString(StringTable.GetString741()));
        command.ExecuteNonQuery();
    }
    /// <summary>
    /// Deletes only the database row. Nothing in this method touches any file that the stored path
    /// may name.
    /// </summary>
    public void DeletePatientDocument(int id)
    {
        using SqliteConnection connection = new SqliteConnection(this.connectionString);
        connection.Open();
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = StringTable.StringAt836();
        command.Parameters.AddWithValue(StringTable.GetString665(), id);
        command.ExecuteNonQuery();
    }
}
