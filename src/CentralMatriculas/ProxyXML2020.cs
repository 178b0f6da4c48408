/*
 * Maps an enrolment export in XML onto plain objects for XmlSerializer. ListaMatriculas is the
 * document root, each Matricula record sits beneath it, and each record holds the student,
 * guardian, school choices, prior year, enrolment year, medical and extra data as nested objects.
 * Deserializing goes top-down: the serializer reads the root element, then fills each property
 * from the child element whose name matches its XmlElement attribute, recursing into the nested
 * classes. The classes hold no logic or shared state. Almost every value, dates included, stays as
 * raw text, and only the few int and bool properties make the serializer parse and possibly reject
 * content.
 */
namespace AlvaBex.CentralMatriculas
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    /// <summary>
    /// Serves only as a container for the nested types, so callers refer to them as
    /// ProxyXML2020.ListaMatriculas and so on; it has no members of its own. Every nested class is
    /// public, with an implicit parameterless constructor and public get/set properties, which
    /// XmlSerializer needs in order to build and fill them.
    /// </summary>
    public class ProxyXML2020
    {

        /// <summary>
        /// The XmlRoot name makes a serializer built for this type expect a root element named
        /// ListaMatriculas with no namespace, so a root with another name or a default namespace
        /// fails to deserialize. On the nested classes below, XmlRoot only matters when that type
        /// is itself serialized as the root; inside a parent, the parent's XmlElement name decides.
        /// </summary>
        [XmlRoot(ElementName ="ListaMatriculas")]
        public class ListaMatriculas
        {
            /// <summary>
            /// Kept as text, so no date format is enforced when reading; whatever appears in the
            /// element comes through unchanged, and any parsing is left to the code that reads it.
            /// </summary>
            [XmlElement(ElementName ="DataExtracao")]
            public string DataExtracao { get; set; }
            /// <summary>
            /// Read as an int on its own, so non-numeric or empty text here makes deserialization
            /// throw. Nothing ties this count to the number of Matricula entries; the two are
            /// separate values in the file and may disagree.
            /// </summary>
            [XmlElement(ElementName = "TotalMatriculas")]
            public int TotalMatriculas { get; set; }
            /// <summary>
            /// XmlElement on an array means no wrapper element: every Matricula child directly
            /// under the root adds one entry, in document order. For example, three Matricula
            /// elements give an array of length three, whatever TotalMatriculas says.
            /// </summary>
            [XmlElement(ElementName = "Matricula")]
            public Matricula[] Matricula { get; set; }
        }

        /// <summary>
        /// Used only through Aluno.FiliacaoMenor, as a single nested object; when the element is
        /// absent the property is left null, so readers must check it before use.
        /// </summary>
        [XmlRoot(ElementName = "FiliacaoMenor")]
        public class FiliacaoMenor
        {
            [XmlElement(ElementName = "Parentesco")]
            public string Parentesco { get; set; }
            [XmlElement(ElementName = "NomeCompleto")]
            public string NomeCompleto { get; set; }
            [XmlElement(ElementName = "DataNascimento")]
            public string DataNascimento { get; set; }
            [XmlElement(ElementName = "TipoDoc")]
            public string TipoDoc { get; set; }
            [XmlElement(ElementName = "NumDoc")]
            public string NumDoc { get; set; }
            [XmlElement(ElementName = "NivelEnsino")]
            public string NivelEnsino { get; set; }
            [XmlElement(ElementName = "NomeEscola")]
            public string NomeEscola { get; set; }
            [XmlElement(ElementName = "CodEscola")]
            public string CodEscola { get; set; }
            [XmlElement(ElementName = "NumeroAluno")]
            public string NumeroAluno { get; set; }
        }

        /// <summary>
        /// Student data in which every field is a string, including the date of birth, the document
        /// validity date and the flag-like fields, so none of them can fail to parse. An empty
        /// element gives an empty string, while a missing element leaves null, and readers must
        /// handle both.
        /// </summary>
        [XmlRoot(ElementName = "Aluno")]
        public class Aluno
        {
            [XmlElement(ElementName = "NomeProprio")]
            public string NomeProprio { get; set; }
            [XmlElement(ElementName = "Apelido")]
            public string Apelido { get; set; }
            [XmlElement(ElementName = "Sexo")]
            public string Sexo { get; set; }
            [XmlElement(ElementName = "DataNascimento")]
            public string DataNascimento { get; set; }
            [XmlElement(ElementName = "Foto")]
            public string Foto { get; set; }
            [XmlElement(ElementName = "Naturalidade")]
            public string Naturalidade { get; set; }
            [XmlElement(ElementName = "Nacionalidade")]
            public string Nacionalidade { get; set; }
            [XmlElement(ElementName = "LocalPostal")]
            public string LocalPostal { get; set; }
            [XmlElement(ElementName = "Cp4")]
            public string Cp4 { get; set; }
            [XmlElement(ElementName = "Cp3")]
            public string Cp3 { get; set; }
            [XmlElement(ElementName = "Morada")]
            public string Morada { get; set; }
            [XmlElement(ElementName = "ConcelhoMorada")]
            public string ConcelhoMorada { get; set; }
            [XmlElement(ElementName = "DistritoMorada")]
            public string DistritoMorada { get; set; }
            [XmlElement(ElementName = "LocalPostalAdicional")]
            public string LocalPostalAdicional { get; set; }
            [XmlElement(ElementName = "Cp4Adicional")]
            public string Cp4Adicional { get; set; }
            [XmlElement(ElementName = "Cp3Adicional")]
            public string Cp3Adicional { get; set; }
            [XmlElement(ElementName = "MoradaAdicional")]
            public string MoradaAdicional { get; set; }
            [XmlElement(ElementName = "ConcelhoMoradaAdicional")]
            public string ConcelhoMoradaAdicional { get; set; }
            [XmlElement(ElementName = "DistritoMoradaAdicional")]
            public string DistritoMoradaAdicional { get; set; }
            /// <summary>
            /// Kept as a string here, unlike EncarregadoEducacao.TipoDoc, which is an int; the same
            /// element name therefore accepts any text for the student but only whole numbers for
            /// the guardian.
            /// </summary>
            [XmlElement(ElementName = "TipoDoc")]
            public string TipoDoc { get; set; }
            [XmlElement(ElementName = "NumDoc")]
            public string NumDoc { get; set; }
            [XmlElement(ElementName = "DataValidadeDoc")]
            public string DataValidadeDoc { get; set; }
            [XmlElement(ElementName = "NumSns")]
            public string NumSns { get; set; }
            [XmlElement(ElementName = "NumNif")]
            public string NumNif { get; set; }
            [XmlElement(ElementName = "NumNiss")]
            public string NumNiss { get; set; }
            [XmlElement(ElementName = "NecessidadesEspecificas")]
            public string NecessidadesEspecificas { get; set; }
            [XmlElement(ElementName = "Pei")]
            public string Pei { get; set; }
            [XmlElement(ElementName = "LimitacoesVisuais")]
            public string LimitacoesVisuais { get; set; }
            [XmlElement(ElementName = "LimitacoesAuditivas")]
            public string LimitacoesAuditivas { get; set; }
            [XmlElement(ElementName = "LimitacoesFala")]
            public string LimitacoesFala { get; set; }
            [XmlElement(ElementName = "TipoRelacaoEE")]
            public string TipoRelacaoEE { get; set; }
            [XmlElement(ElementName = "CaraterizacaoEE")]
            public string CaraterizacaoEE { get; set; }
            [XmlElement(ElementName = "NumSeguro")]
            public string NumSeguro { get; set; }
            [XmlElement(ElementName = "Seguradora")]
            public string Seguradora { get; set; }
            [XmlElement(ElementName = "ContactoEmergencia")]
            public string ContactoEmergencia { get; set; }
            [XmlElement(ElementName = "Telefone")]
            public string Telefone { get; set; }
            [XmlElement(ElementName = "Email")]
            public string Email { get; set; }
            [XmlElement(ElementName = "EmailSecundario")]
            public string EmailSecundario { get; set; }
            [XmlElement(ElementName = "FilhoPaisMenores")]
            public string FilhoPaisMenores { get; set; }
            [XmlElement(ElementName = "FiliacaoMenor")]
            public FiliacaoMenor FiliacaoMenor { get; set; }
        }

        /// <summary>
        /// Guardian data mirroring much of Aluno, with separate residence and work address blocks;
        /// it is a single object per Matricula and is null when its element is missing.
        /// </summary>
        [XmlRoot(ElementName = "EncarregadoEducacao")]
        public class EncarregadoEducacao
        {
            [XmlElement(ElementName = "NomeProprio")]
            public string NomeProprio { get; set; }
            [XmlElement(ElementName = "Apelido")]
            public string Apelido { get; set; }
            [XmlElement(ElementName = "Sexo")]
            public string Sexo { get; set; }
            [XmlElement(ElementName = "DataNascimento")]
            public string DataNascimento { get; set; }
            [XmlElement(ElementName = "Naturalidade")]
            public string Naturalidade { get; set; }
            [XmlElement(ElementName = "Nacionalidade")]
            public string Nacionalidade { get; set; }
            [XmlElement(ElementName = "LocalPostalResidencia")]
            public string LocalPostalResidencia { get; set; }
            [XmlElement(ElementName = "Cp4Residencia")]
            public string Cp4Residencia { get; set; }
            [XmlElement(ElementName = "Cp3Residencia")]
            public string Cp3Residencia { get; set; }
            [XmlElement(ElementName = "MoradaResidencia")]
            public string MoradaResidencia { get; set; }
            [XmlElement(ElementName = "ConcelhoMorada")]
            public string ConcelhoMorada { get; set; }
            [XmlElement(ElementName = "DistritoMorada")]
            public string DistritoMorada { get; set; }
            [XmlElement(ElementName = "LocalPostalProfissional")]
            public string LocalPostalProfissional { get; set; }
            [XmlElement(ElementName = "Cp4Profissional")]
            public string Cp4Profissional { get; set; }
            [XmlElement(ElementName = "Cp3Profissional")]
            public string Cp3Profissional { get; set; }
            [XmlElement(ElementName = "MoradaProfissional")]
            public string MoradaProfissional { get; set; }
            [XmlElement(ElementName = "ConcelhoMoradaProfissional")]
            public string ConcelhoMoradaProfissional { get; set; }
            [XmlElement(ElementName = "DistritoMoradaProfissional")]
            public string DistritoMoradaProfissional { get; set; }
            /// <summary>
            /// The only int in this class. A missing TipoDoc element leaves 0, while an empty or
            /// non-numeric one makes the whole Deserialize call throw, not just this record.
            /// </summary>
            [XmlElement(ElementName = "TipoDoc")]
            public int TipoDoc { get; set; }
            [XmlElement(ElementName = "NumDoc")]
            public string NumDoc { get; set; }
            [XmlElement(ElementName = "NumNif")]
            public string NumNif { get; set; }
            [XmlElement(ElementName = "NumNiss")]
            public string NumNiss { get; set; }
            [XmlElement(ElementName = "NumCga")]
            public string NumCga { get; set; }
            [XmlElement(ElementName = "Profissao")]
            public string Profissao { get; set; }
            [XmlElement(ElementName = "SituacaoEmprego")]
            public string SituacaoEmprego { get; set; }
            [XmlElement(ElementName = "FormacaoAcademica")]
            public string FormacaoAcademica { get; set; }
            [XmlElement(ElementName = "TelfFixo")]
            public string TelfFixo { get; set; }
            [XmlElement(ElementName = "Telemovel")]
            public string Telemovel { get; set; }
            [XmlElement(ElementName = "TelfEmprego")]
            public string TelfEmprego { get; set; }
            [XmlElement(ElementName = "Email")]
            public string Email { get; set; }
            [XmlElement(ElementName = "EmailSecundario")]
            public string EmailSecundario { get; set; }
        }

        /// <summary>
        /// Wraps a repeated list of subject names so they sit inside their own DisciplinasOpcao
        /// element; the same type is reused by both Escola and EscolaComplementar.
        /// </summary>
        [XmlRoot(ElementName = "DisciplinasOpcao")]
        public class DisciplinasOpcao
        {
            /// <summary>
            /// With XmlElement on a List, each Disciplina child is appended as one string in
            /// document order. No count or uniqueness is enforced, so duplicates are kept as
            /// separate entries.
            /// </summary>
            [XmlElement(ElementName = "Disciplina")]
            public List<string> Disciplina { get; set; }
        }

        /// <summary>
        /// Holds a complementary school with a subset of the Escola fields; it appears only as a
        /// single nested object on each Escola entry.
        /// </summary>
        [XmlRoot(ElementName = "EscolaComplementar")]
        public class EscolaComplementar
        {
            [XmlElement(ElementName = "AnoEscolaridade")]
            public string AnoEscolaridade { get; set; }
            [XmlElement(ElementName = "NomeEscola")]
            public string NomeEscola { get; set; }
            [XmlElement(ElementName = "CodEscola")]
            public string CodEscola { get; set; }
            [XmlElement(ElementName = "TipoCurso")]
            public string TipoCurso { get; set; }
            [XmlElement(ElementName = "Curso")]
            public string Curso { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeira")]
            public string LinguaEstrangeira { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeiraAlternativa")]
            public string LinguaEstrangeiraAlternativa { get; set; }
            [XmlElement(ElementName = "DisciplinasOpcao")]
            public DisciplinasOpcao DisciplinasOpcao { get; set; }
        }

        /// <summary>
        /// One school choice within a Matricula; several may appear, and each becomes one element
        /// of Matricula.Escola.
        /// </summary>
        [XmlRoot(ElementName = "Escola")]
        public class Escola
        {
            /// <summary>
            /// Parsed as an int, so the element must hold whole-number text; a missing element
            /// yields 0, which cannot be told apart from an explicit 0.
            /// </summary>
            [XmlElement(ElementName = "Preferencia")]
            public int Preferencia { get; set; }
            [XmlElement(ElementName = "AnoEscolaridade")]
            public string AnoEscolaridade { get; set; }
            [XmlElement(ElementName = "DataPedidoAntecipacao")]
            public string DataPedidoAntecipacao { get; set; }
            [XmlElement(ElementName = "DataPedidoAdiamento")]
            public string DataPedidoAdiamento { get; set; }
            /// <summary>
            /// Parsed as an xsd boolean, so only true, false, 1 or 0 are accepted and any other
            /// text makes deserialization throw; a missing element leaves false.
            /// </summary>
            [XmlElement(ElementName = "Colocado")]
            public bool Colocado { get; set; }
            [XmlElement(ElementName = "NomeEscola")]
            public string NomeEscola { get; set; }
            [XmlElement(ElementName = "CodEscola")]
            public string CodEscola { get; set; }
            [XmlElement(ElementName = "TipoCurso")]
            public string TipoCurso { get; set; }
            [XmlElement(ElementName = "Curso")]
            public string Curso { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeira")]
            public string LinguaEstrangeira { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeiraAlternativa")]
            public string LinguaEstrangeiraAlternativa { get; set; }
            /// <summary>
            /// Null when the choice has no DisciplinasOpcao element, so readers must check it
            /// before reaching its Disciplina list.
            /// </summary>
            [XmlElement(ElementName = "DisciplinasOpcao")]
            public DisciplinasOpcao DisciplinasOpcao { get; set; }
            [XmlElement(ElementName = "ModalidadeEnsino")]
            public string ModalidadeEnsino { get; set; }
            [XmlElement(ElementName = "RegimeEnsino")]
            public string RegimeEnsino { get; set; }
            [XmlElement(ElementName = "TemIrmaosAFrequentar")]
            public string TemIrmaosAFrequentar { get; set; }
            /// <summary>
            /// The element name is matched exactly as written, character for character, so the XML
            /// must use this same spelling or the value stays null.
            /// </summary>
            [XmlElement(ElementName = "AnoEscolariadeTurma")]
            public string AnoEscolariadeTurma { get; set; }
            [XmlElement(ElementName = "TipoMoradaSeriacao")]
            public string TipoMoradaSeriacao { get; set; }
            [XmlElement(ElementName = "Aec")]
            public string Aec { get; set; }
            [XmlElement(ElementName = "AecOpcao1")]
            public string AecOpcao1 { get; set; }
            [XmlElement(ElementName = "AecOpcao2")]
            public string AecOpcao2 { get; set; }
            [XmlElement(ElementName = "AecOpcao3")]
            public string AecOpcao3 { get; set; }
            [XmlElement(ElementName = "CAF")]
            public string CAF { get; set; }
            [XmlElement(ElementName = "Aaaf")]
            public string Aaaf { get; set; }
            [XmlElement(ElementName = "FrequentaReligiaoEMoral")]
            public string FrequentaReligiaoEMoral { get; set; }
            [XmlElement(ElementName = "EscolaComplementar")]
            public EscolaComplementar EscolaComplementar { get; set; }
        }

        /// <summary>
        /// Prior school year details, all kept as strings, with one object per Matricula that is
        /// null when the element is missing.
        /// </summary>
        [XmlRoot(ElementName ="AnoAnterior")]
        public class AnoAnterior
        {
            [XmlElement(ElementName = "NivelEnsino")]
            public string NivelEnsino { get; set; }
            /// <summary>
            /// Both the element name and the property name contain a non-ASCII letter. The XML must
            /// use the same character for the match to succeed, and the input must be read with an
            /// encoding that preserves it.
            /// </summary>
            [XmlElement(ElementName = "RegiãoEscola")]
            public string RegiãoEscola { get; set; }
            [XmlElement(ElementName = "Concelho")]
            public string Concelho { get; set; }
            [XmlElement(ElementName = "Distrito")]
            public string Distrito { get; set; }
            [XmlElement(ElementName = "AgrupamentoOuEscolaNaoAgrupada")]
            public string AgrupamentoOuEscolaNaoAgrupada { get; set; }
            [XmlElement(ElementName = "Escola")]
            public string Escola { get; set; }
            [XmlElement(ElementName = "CodEscola")]
            public string CodEscola { get; set; }
            [XmlElement(ElementName = "ModalidadeOuProgramaEnsino")]
            public string ModalidadeOuProgramaEnsino { get; set; }
            [XmlElement(ElementName = "TipoCursoCiclo")]
            public string TipoCursoCiclo { get; set; }
            [XmlElement(ElementName = "AnoTipo")]
            public string AnoTipo { get; set; }
            [XmlElement(ElementName = "Turma")]
            public string Turma { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeira5Ano")]
            public string LinguaEstrangeira5Ano { get; set; }
            [XmlElement(ElementName = "LinguaEstrangeira7Ano")]
            public string LinguaEstrangeira7Ano { get; set; }
            [XmlElement(ElementName = "LinguaEstangeiraIC10Ano")]
            public string LinguaEstangeiraIC10Ano { get; set; }
            [XmlElement(ElementName = "TransitouDeAno")]
            public string TransitouDeAno { get; set; }
            [XmlElement(ElementName = "AlteracaoDePercurso")]
            public string AlteracaoDePercurso { get; set; }
        }

        /// <summary>
        /// Groups year-of-enrolment details. Its two list-bearing children are separate wrapper
        /// objects, each null when its element is absent, so a reader has to check the wrapper
        /// before its lists.
        /// </summary>
        [XmlRoot(ElementName ="AnoDeMatricula")]
        public class AnoDeMatricula
        {
            [XmlElement(ElementName = "ProcessoEquivalencia")]
            public string ProcessoEquivalencia { get; set; }
            [XmlElement(ElementName = "DisciplinasComplementaresDePercurso")]
            public DisciplinasComplementaresDePercurso DisciplinasComplementaresDePercurso { get; set; }
            [XmlElement(ElementName = "DisciplinasEmAtrasoTipoDeInscricao")]
            public DisciplinasEmAtrasoTipoDeInscricao DisciplinasEmAtrasoTipoDeInscricao { get; set; }
            [XmlElement(ElementName = "Itinerante")]
            public string Itinerante { get; set; }
        }

        /// <summary>
        /// Small record of vaccination and emergency contact. Its ContactoEmergencia is read
        /// separately from the property of the same name on Aluno, from a different element path.
        /// </summary>
        [XmlRoot(ElementName ="InformacaoMedica")]
        public class InformacaoMedica
        {
            [XmlElement(ElementName = "TemVacinasEmDia")]
            public string TemVacinasEmDia { get; set; }
            [XmlElement(ElementName = "ContactoEmergencia")]
            public string ContactoEmergencia { get; set; }
        }

        /// <summary>
        /// Family and household answers, all kept as text, so values such as the allowance bracket
        /// are not checked against any range when reading.
        /// </summary>
        [XmlRoot(ElementName = "InformacaoAdicional")]
        public class InformacaoAdicional
        {
            [XmlElement(ElementName = "HabilitacoesLiterariasPai")]
            public string HabilitacoesLiterariasPai { get; set; }
            [XmlElement(ElementName = "HabilitacoesLiterariasMae")]
            public string HabilitacoesLiterariasMae { get; set; }
            [XmlElement(ElementName = "TemComputador")]
            public string TemComputador { get; set; }
            [XmlElement(ElementName = "TemTituloTransporte")]
            public string TemTituloTransporte { get; set; }
            [XmlElement(ElementName = "TemAcessoInternet")]
            public string TemAcessoInternet { get; set; }
            [XmlElement(ElementName = "NecessEspecificas")]
            public string NecessEspecificas { get; set; }
            [XmlElement(ElementName = "RecebeAbonoFamilia")]
            public string RecebeAbonoFamilia { get; set; }
            [XmlElement(ElementName = "EscalaoAbonoFamilia")]
            public string EscalaoAbonoFamilia { get; set; }
        }

        /// <summary>
        /// Holds three parallel lists that are filled independently. Each Disciplina, Ano and
        /// TipoInscricao child is appended to its own list in document order, so the only link
        /// between a subject, its year and its enrolment type is their shared index. For example,
        /// Disciplina A, Ano 10, TipoInscricao X, Disciplina B, Ano 11, TipoInscricao Y yields
        /// index 0 = A/10/X and index 1 = B/11/Y.
        /// </summary>
        [XmlRoot(ElementName = "DisciplinasEmAtrasoTipoDeInscricao")]
        public class DisciplinasEmAtrasoTipoDeInscricao
        {
            [XmlElement(ElementName = "Disciplina")]
            public List<string> Disciplina { get; set; }
            [XmlElement(ElementName = "Ano")]
            public List<string> Ano { get; set; }
            /// <summary>
            /// Nothing checks that the three lists have the same length. If one element is missing
            /// from a group, every later index shifts out of step, so a consumer pairing them by
            /// index has to compare the counts first.
            /// </summary>
            [XmlElement(ElementName = "TipoInscricao")]
            public List<string> TipoInscricao { get; set; }
        }

        /// <summary>
        /// Same shape as DisciplinasOpcao but bound to its own element name, and used only inside
        /// AnoDeMatricula.
        /// </summary>
        [XmlRoot(ElementName = "DisciplinasComplementaresDePercurso")]
        public class DisciplinasComplementaresDePercurso
        {
            [XmlElement(ElementName = "Disciplina")]
            public List<string> Disciplina { get; set; }
        }

        /// <summary>
        /// One enrolment record. Its nested objects are each null when their element is missing,
        /// while the value-typed IdMatricula falls back to 0.
        /// </summary>
        [XmlRoot(ElementName ="Matricula")]
        public class Matricula
        {
            /// <summary>
            /// Parsed as an int; non-numeric or empty text makes the whole Deserialize call throw.
            /// </summary>
            [XmlElement(ElementName = "IdMatricula")]
            public int IdMatricula { get; set; }
            [XmlElement(ElementName = "CodAgrupamento")]
            public string CodAgrupamento { get; set; }
            [XmlElement(ElementName = "Aluno")]
            public Aluno Aluno { get; set; }
            [XmlElement(ElementName = "EncarregadoEducacao")]
            public EncarregadoEducacao EncarregadoEducacao { get; set; }
            /// <summary>
            /// A list because a record may carry several Escola elements, each appended in document
            /// order. The list order follows the file, not the Preferencia values, so sorting by
            /// preference is up to the reader.
            /// </summary>
            [XmlElement(ElementName = "Escola")]
            public List<Escola> Escola { get; set; }
            [XmlElement(ElementName = "AnoAnterior")]
            public AnoAnterior AnoAnterior { get; set; }
            [XmlElement(ElementName = "AnoDeMatricula")]
            public AnoDeMatricula AnoDeMatricula { get; set; }
            [XmlElement(ElementName = "InformacaoMedica")]
            public InformacaoMedica InformacaoMedica { get; set; }
            [XmlElement(ElementName = "InformacaoAdicional")]
            public InformacaoAdicional InformacaoAdicional { get; set; }
            /// <summary>
            /// Kept as raw text; no set of allowed values is enforced when reading.
            /// </summary>
            [XmlElement(ElementName = "Estado")]
            public string Estado { get; set; }
        }
    }
}
