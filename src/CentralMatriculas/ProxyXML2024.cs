/*
 * Maps an enrollment-list XML document to nested C# classes that XmlSerializer can read and write,
 * with the attributes tying each property to an element name. The usual root is ListaMatriculas,
 * which holds an extraction date, a total and repeated Matricula entries. Each Matricula gathers
 * the student, the guardian, one or more Escola choices, the previous and current year, and
 * medical and extra data into their own classes. Almost every value is kept as a string, so the
 * serializer checks only element names and nesting, and dates, codes and flags pass through as raw
 * text. All types are public, which XmlSerializer needs to build its mapping.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlvaBex.CentralMatriculas
{
    /// <summary>
    /// The outer class has no members of its own; it only groups the mapping types, so callers
    /// refer to them as ProxyXML2024.Matricula and so on.
    /// </summary>
    public class ProxyXML2024
    {
        /// <summary>
        /// XmlRoot takes effect only when FiliacaoMenor is serialized as the top-level object;
        /// inside Aluno, the XmlElement name on the Aluno.FiliacaoMenor property decides the tag.
        /// </summary>
        [XmlRoot(ElementName = "FiliacaoMenor")]
        public class FiliacaoMenor
        { 

		[XmlElement(ElementName="Parentesco")]
		public String Parentesco { get; set; }

		[XmlElement(ElementName="NomeCompleto")]
		public String NomeCompleto { get; set; }

		/// <summary>
		/// Kept as a string, so the serializer neither parses nor checks the date; callers get the
		/// text in whatever format the document used.
		/// </summary>
		[XmlElement(ElementName="DataNascimento")]
		public String DataNascimento { get; set; }

		[XmlElement(ElementName="TipoDoc")]
		public String TipoDoc { get; set; }

		[XmlElement(ElementName="NumDoc")]
		public String NumDoc { get; set; }

		[XmlElement(ElementName="NivelEnsino")]
		public String NivelEnsino { get; set; }

		[XmlElement(ElementName="NomeEscola")]
		public String NomeEscola { get; set; }

		[XmlElement(ElementName="CodEscola")]
		public String CodEscola { get; set; }

		[XmlElement(ElementName="NumeroAluno")]
		public String NumeroAluno { get; set; }
	}

	/// <summary>
	/// Student record inside a Matricula, with a main address group and a second address group
	/// whose elements carry the Adicional suffix.
	/// </summary>
	[XmlRoot(ElementName = "Aluno")]
	public class Aluno
	{ 

		[XmlElement(ElementName="NomeProprio")]
		public String NomeProprio { get; set; }

		[XmlElement(ElementName="Apelido")]
		public String Apelido { get; set; }

		[XmlElement(ElementName="Sexo")]
		public String Sexo { get; set; }

		[XmlElement(ElementName="DataNascimento")]
		public String DataNascimento { get; set; }

		[XmlElement(ElementName="Naturalidade")]
		public String Naturalidade { get; set; }

		[XmlElement(ElementName="Nacionalidade")]
		public String Nacionalidade { get; set; }

		[XmlElement(ElementName="LocalPostal")]
		public String LocalPostal { get; set; }

		/// <summary>
		/// Cp4 and Cp3 are separate elements; as strings they keep any leading zeros that a numeric
		/// type would drop.
		/// </summary>
		[XmlElement(ElementName="Cp4")]
		public String Cp4 { get; set; }

		[XmlElement(ElementName="Cp3")]
		public String Cp3 { get; set; }

		[XmlElement(ElementName="Morada")]
		public String Morada { get; set; }

		[XmlElement(ElementName="ConcelhoMorada")]
		public String ConcelhoMorada { get; set; }

		[XmlElement(ElementName="DistritoMorada")]
		public String DistritoMorada { get; set; }

		/// <summary>
		/// This block mirrors LocalPostal through DistritoMorada one for one, so a change to one
		/// address group usually needs the matching change here.
		/// </summary>
		[XmlElement(ElementName="LocalPostalAdicional")]
		public String LocalPostalAdicional { get; set; }

		[XmlElement(ElementName="Cp4Adicional")]
		public String Cp4Adicional { get; set; }

		[XmlElement(ElementName="Cp3Adicional")]
		public String Cp3Adicional { get; set; }

		[XmlElement(ElementName="MoradaAdicional")]
		public String MoradaAdicional { get; set; }

		[XmlElement(ElementName="ConcelhoMoradaAdicional")]
		public String ConcelhoMoradaAdicional { get; set; }

		[XmlElement(ElementName="DistritoMoradaAdicional")]
		public String DistritoMoradaAdicional { get; set; }

		[XmlElement(ElementName="TipoDoc")]
		public String TipoDoc { get; set; }

		[XmlElement(ElementName="NumDoc")]
		public String NumDoc { get; set; }

		[XmlElement(ElementName="DataValidadeDoc")]
		public String DataValidadeDoc { get; set; }

		[XmlElement(ElementName="NumSns")]
		public String NumSns { get; set; }

		[XmlElement(ElementName="NumNif")]
		public String NumNif { get; set; }

		[XmlElement(ElementName="NumNiss")]
		public String NumNiss { get; set; }

		/// <summary>
		/// Flag-like values such as this and the Limitacoes fields are plain strings, so any text
		/// is accepted and the caller must interpret it.
		/// </summary>
		[XmlElement(ElementName="NecessidadesEspecificas")]
		public String NecessidadesEspecificas { get; set; }

		[XmlElement(ElementName="Pei")]
		public String Pei { get; set; }

		[XmlElement(ElementName="LimitacoesVisuais")]
		public String LimitacoesVisuais { get; set; }

		[XmlElement(ElementName="LimitacoesAuditivas")]
		public String LimitacoesAuditivas { get; set; }

		[XmlElement(ElementName="LimitacoesFala")]
		public String LimitacoesFala { get; set; }

		[XmlElement(ElementName="TipoRelacaoEE")]
		public String TipoRelacaoEE { get; set; }

		[XmlElement(ElementName="CaraterizacaoEE")]
		public String CaraterizacaoEE { get; set; }

		[XmlElement(ElementName="NumSeguro")]
		public String NumSeguro { get; set; }

		[XmlElement(ElementName="Seguradora")]
		public String Seguradora { get; set; }

		[XmlElement(ElementName="ContactoEmergencia")]
		public String ContactoEmergencia { get; set; }

		[XmlElement(ElementName="Telefone")]
		public String Telefone { get; set; }

		[XmlElement(ElementName="Email")]
		public String Email { get; set; }

		[XmlElement(ElementName="EmailSecundario")]
		public String EmailSecundario { get; set; }

		[XmlElement(ElementName="FilhoPaisMenores")]
		public String FilhoPaisMenores { get; set; }

		/// <summary>
		/// Single nested object, which stays null when the element is absent from the Aluno
		/// element.
		/// </summary>
		[XmlElement(ElementName="FiliacaoMenor")]
		public FiliacaoMenor FiliacaoMenor { get; set; }
	}

	/// <summary>
	/// Guardian record with a residence address group and a professional address group;
	/// ConcelhoMorada and DistritoMorada have no Residencia suffix, so they share their element
	/// names with the matching Aluno fields.
	/// </summary>
	[XmlRoot(ElementName = "EncarregadoEducacao")]
	public class EncarregadoEducacao
	{ 

		[XmlElement(ElementName="NomeProprio")]
		public String NomeProprio { get; set; }

		[XmlElement(ElementName="Apelido")]
		public String Apelido { get; set; }

		[XmlElement(ElementName="Sexo")]
		public String Sexo { get; set; }

		[XmlElement(ElementName="DataNascimento")]
		public String DataNascimento { get; set; }

		[XmlElement(ElementName="Naturalidade")]
		public String Naturalidade { get; set; }

		[XmlElement(ElementName="Nacionalidade")]
		public String Nacionalidade { get; set; }

		[XmlElement(ElementName="LocalPostalResidencia")]
		public String LocalPostalResidencia { get; set; }

		[XmlElement(ElementName="Cp4Residencia")]
		public String Cp4Residencia { get; set; }

		[XmlElement(ElementName="Cp3Residencia")]
		public String Cp3Residencia { get; set; }

		[XmlElement(ElementName="MoradaResidencia")]
		public String MoradaResidencia { get; set; }

		[XmlElement(ElementName="ConcelhoMorada")]
		public String ConcelhoMorada { get; set; }

		[XmlElement(ElementName="DistritoMorada")]
		public String DistritoMorada { get; set; }

		[XmlElement(ElementName="LocalPostalProfissional")]
		public String LocalPostalProfissional { get; set; }

		[XmlElement(ElementName="Cp4Profissional")]
		public String Cp4Profissional { get; set; }

		[XmlElement(ElementName="Cp3Profissional")]
		public String Cp3Profissional { get; set; }

		[XmlElement(ElementName="MoradaProfissional")]
		public String MoradaProfissional { get; set; }

		[XmlElement(ElementName="ConcelhoMoradaProfissional")]
		public String ConcelhoMoradaProfissional { get; set; }

		[XmlElement(ElementName="DistritoMoradaProfissional")]
		public String DistritoMoradaProfissional { get; set; }

		[XmlElement(ElementName="TipoDoc")]
		public String TipoDoc { get; set; }

		[XmlElement(ElementName="NumDoc")]
		public String NumDoc { get; set; }

		[XmlElement(ElementName="NumNif")]
		public String NumNif { get; set; }

		[XmlElement(ElementName="NumNiss")]
		public String NumNiss { get; set; }

		[XmlElement(ElementName="NumCga")]
		public String NumCga { get; set; }

		[XmlElement(ElementName="Profissao")]
		public String Profissao { get; set; }

		[XmlElement(ElementName="SituacaoEmprego")]
		public String SituacaoEmprego { get; set; }

		[XmlElement(ElementName="FormacaoAcademica")]
		public String FormacaoAcademica { get; set; }

		[XmlElement(ElementName="TelfFixo")]
		public String TelfFixo { get; set; }

		[XmlElement(ElementName="Telemovel")]
		public String Telemovel { get; set; }

		[XmlElement(ElementName="TelfEmprego")]
		public String TelfEmprego { get; set; }

		[XmlElement(ElementName="Email")]
		public String Email { get; set; }

		[XmlElement(ElementName="EmailSecundario")]
		public String EmailSecundario { get; set; }

		[XmlElement(ElementName="Telefonico")]
		public String Telefonico { get; set; }
	}

	/// <summary>
	/// The three lists are filled independently, one per element name, so entries at the same index
	/// line up only when the document supplies the elements in matching counts and order.
	/// </summary>
	[XmlRoot(ElementName = "DisciplinasEmAtrasoTipoDeInscricao")]
	public class DisciplinasEmAtrasoTipoDeInscricao
	{ 

		/// <summary>
		/// XmlElement on a List means no wrapper element: each Disciplina child element directly
		/// under this one is appended to the list in document order.
		/// </summary>
		[XmlElement(ElementName="Disciplina")]
		public List<String> Disciplina { get; set; }

		[XmlElement(ElementName="Ano")]
		public List<String> Ano { get; set; }

		[XmlElement(ElementName="TipoInscricao")]
		public List<String> TipoInscricao { get; set; }
	}

	/// <summary>
	/// Holds a subset of the course fields that Escola has, and is reached through
	/// Escola.EscolaComplementar.
	/// </summary>
	[XmlRoot(ElementName = "EscolaComplementar")]
	public class EscolaComplementar
	{ 

		[XmlElement(ElementName="AnoEscolaridade")]
		public String AnoEscolaridade { get; set; }

		[XmlElement(ElementName="NomeEscola")]
		public String NomeEscola { get; set; }

		[XmlElement(ElementName="CodEscola")]
		public String CodEscola { get; set; }

		[XmlElement(ElementName="TipoCurso")]
		public String TipoCurso { get; set; }

		[XmlElement(ElementName="Curso")]
		public String Curso { get; set; }

		[XmlElement(ElementName="LinguaEstrangeira")]
		public String LinguaEstrangeira { get; set; }

		[XmlElement(ElementName="LinguaEstrangeiraAlternativa")]
		public String LinguaEstrangeiraAlternativa { get; set; }
	}

	/// <summary>
	/// Describes one school choice, and a Matricula can hold several of them through its Escola
	/// array.
	/// </summary>
	[XmlRoot(ElementName = "Escola")]
	public class Escola
	{ 

		[XmlElement(ElementName="Preferencia")]
		public String Preferencia { get; set; }

		[XmlElement(ElementName="AnoEscolaridade")]
		public String AnoEscolaridade { get; set; }

		[XmlElement(ElementName="DataPedidoAntecipacao")]
		public String DataPedidoAntecipacao { get; set; }

		[XmlElement(ElementName="DataPedidoAdiamento")]
		public String DataPedidoAdiamento { get; set; }

		[XmlElement(ElementName="Colocado")]
		public String Colocado { get; set; }

		[XmlElement(ElementName="NomeEscola")]
		public String NomeEscola { get; set; }

		[XmlElement(ElementName="CodEscola")]
		public String CodEscola { get; set; }

		[XmlElement(ElementName="TipoCurso")]
		public String TipoCurso { get; set; }

		[XmlElement(ElementName="Curso")]
		public String Curso { get; set; }

		[XmlElement(ElementName="LinguaEstrangeira")]
		public String LinguaEstrangeira { get; set; }

		[XmlElement(ElementName="LinguaEstrangeiraAlternativa")]
		public String LinguaEstrangeiraAlternativa { get; set; }

		[XmlElement(ElementName="ModalidadeEnsino")]
		public String ModalidadeEnsino { get; set; }

		[XmlElement(ElementName="RegimeEnsino")]
		public String RegimeEnsino { get; set; }

		[XmlElement(ElementName="TemIrmaosAFrequentar")]
		public String TemIrmaosAFrequentar { get; set; }

		/// <summary>
		/// The element name must match this spelling exactly, or the value is silently skipped on
		/// reading.
		/// </summary>
		[XmlElement(ElementName="AnoEscolariadeTurma")]
		public String AnoEscolariadeTurma { get; set; }

		[XmlElement(ElementName="TipoMoradaSeriacao")]
		public String TipoMoradaSeriacao { get; set; }

		[XmlElement(ElementName="Aec")]
		public String Aec { get; set; }

		[XmlElement(ElementName="AecOpcao1")]
		public String AecOpcao1 { get; set; }

		[XmlElement(ElementName="AecOpcao2")]
		public String AecOpcao2 { get; set; }

		[XmlElement(ElementName="AecOpcao3")]
		public String AecOpcao3 { get; set; }

		[XmlElement(ElementName="CAF")]
		public String CAF { get; set; }

		[XmlElement(ElementName="Aaaf")]
		public String Aaaf { get; set; }

		[XmlElement(ElementName="FrequentaReligiaoEMoral")]
		public String FrequentaReligiaoEMoral { get; set; }

		/// <summary>
		/// Nested object that stays null when the Escola element has no EscolaComplementar child.
		/// </summary>
		[XmlElement(ElementName="EscolaComplementar")]
		public EscolaComplementar EscolaComplementar { get; set; }
	}

	[XmlRoot(ElementName = "AnoAnterior")]
	public class AnoAnterior
	{ 

		[XmlElement(ElementName="NivelEnsino")]
		public String NivelEnsino { get; set; }

		/// <summary>
		/// The element name contains a non-ASCII character, so the document's declared encoding
		/// must carry it intact for the match to succeed.
		/// </summary>
		[XmlElement(ElementName="RegiãoEscola")]
		public String RegiãoEscola { get; set; }

		[XmlElement(ElementName="Concelho")]
		public String Concelho { get; set; }

		[XmlElement(ElementName="Distrito")]
		public String Distrito { get; set; }

		[XmlElement(ElementName="AgrupamentoOuEscolaNaoAgrupada")]
		public String AgrupamentoOuEscolaNaoAgrupada { get; set; }

		[XmlElement(ElementName="Escola")]
		public String Escola { get; set; }

		[XmlElement(ElementName="CodEscola")]
		public String CodEscola { get; set; }

		[XmlElement(ElementName="ModalidadeOuProgramaEnsino")]
		public String ModalidadeOuProgramaEnsino { get; set; }

		[XmlElement(ElementName="TipoCursoCiclo")]
		public String TipoCursoCiclo { get; set; }

		[XmlElement(ElementName="AnoTipo")]
		public String AnoTipo { get; set; }

		[XmlElement(ElementName="Turma")]
		public String Turma { get; set; }

		[XmlElement(ElementName="LinguaEstrangeira5Ano")]
		public String LinguaEstrangeira5Ano { get; set; }

		[XmlElement(ElementName="LinguaEstrangeira7Ano")]
		public String LinguaEstrangeira7Ano { get; set; }

		/// <summary>
		/// As with every element here, the match is exact and case-sensitive, so the spelling shown
		/// is the one the XML must use.
		/// </summary>
		[XmlElement(ElementName="LinguaEstangeiraIC10Ano")]
		public String LinguaEstangeiraIC10Ano { get; set; }

		[XmlElement(ElementName="TransitouDeAno")]
		public String TransitouDeAno { get; set; }

		[XmlElement(ElementName="AlteracaoDePercurso")]
		public String AlteracaoDePercurso { get; set; }

		/// <summary>
		/// This is a public field rather than a property; XmlSerializer maps public fields the same
		/// way, so it reads and writes just like its neighbours.
		/// </summary>
		[XmlElement(ElementName="MotivoTransferencia")]
		public String MotivoTransferencia;
	}

	[XmlRoot(ElementName = "AnoDeMatricula")]
	public class AnoDeMatricula
	{ 

		/// <summary>
		/// Only DisciplinasEmAtrasoTipoDeInscricao is structured here; the other two members are
		/// plain text.
		/// </summary>
		[XmlElement(ElementName="ProcessoEquivalencia")]
		public String ProcessoEquivalencia { get; set; }

		[XmlElement(ElementName="DisciplinasEmAtrasoTipoDeInscricao")]
		public DisciplinasEmAtrasoTipoDeInscricao DisciplinasEmAtrasoTipoDeInscricao { get; set; }

		[XmlElement(ElementName="Itinerante")]
		public String Itinerante { get; set; }
	}

	[XmlRoot(ElementName = "InformacaoMedica")]
	public class InformacaoMedica
	{ 

		/// <summary>
		/// Both values are strings, so a yes/no answer arrives as whatever text the source wrote.
		/// </summary>
		[XmlElement(ElementName="TemVacinasEmDia")]
		public String TemVacinasEmDia { get; set; }

		[XmlElement(ElementName="ContactoEmergencia")]
		public String ContactoEmergencia { get; set; }
	}

	[XmlRoot(ElementName = "InformacaoAdicional")]
	public class InformacaoAdicional
	{ 

		/// <summary>
		/// Every field here is text; any numeric or coded meaning is left to the code that reads
		/// it.
		/// </summary>
		[XmlElement(ElementName="HabilitacoesLiterariasPai")]
		public String HabilitacoesLiterariasPai { get; set; }

		[XmlElement(ElementName="HabilitacoesLiterariasMae")]
		public String HabilitacoesLiterariasMae { get; set; }

		[XmlElement(ElementName="TemComputador")]
		public String TemComputador { get; set; }

		[XmlElement(ElementName="TemTituloTransporte")]
		public String TemTituloTransporte { get; set; }

		[XmlElement(ElementName="TemAcessoInternet")]
		public String TemAcessoInternet { get; set; }

		[XmlElement(ElementName="NecessEspecificas")]
		public String NecessEspecificas { get; set; }

		[XmlElement(ElementName="RecebeAbonoFamilia")]
		public String RecebeAbonoFamilia { get; set; }

		[XmlElement(ElementName="EscalaoAbonoFamilia")]
		public String EscalaoAbonoFamilia { get; set; }
	}

	/// <summary>
	/// One enrollment. Its children map to the Aluno, EncarregadoEducacao, Escola, AnoAnterior,
	/// AnoDeMatricula, InformacaoMedica and InformacaoAdicional classes, plus the plain text values
	/// IdMatricula, CodAgrupamento and Estado.
	/// </summary>
	[XmlRoot(ElementName = "Matricula")]
	public class Matricula
	{ 

		[XmlElement(ElementName="IdMatricula")]
		public String IdMatricula { get; set; }

		[XmlElement(ElementName="CodAgrupamento")]
		public String CodAgrupamento { get; set; }

		[XmlElement(ElementName="Aluno")]
		public Aluno Aluno { get; set; }

		[XmlElement(ElementName="EncarregadoEducacao")]
		public EncarregadoEducacao EncarregadoEducacao { get; set; }

		/// <summary>
		/// An array with XmlElement reads repeated Escola elements placed directly under Matricula,
		/// with no wrapper, keeping their document order; for example, two Escola children give an
		/// array of length 2.
		/// </summary>
		[XmlElement(ElementName="Escola")]
		public Escola[] Escola { get; set; }

		[XmlElement(ElementName="AnoAnterior")]
		public AnoAnterior AnoAnterior { get; set; }

		[XmlElement(ElementName="AnoDeMatricula")]
		public AnoDeMatricula AnoDeMatricula { get; set; }

		[XmlElement(ElementName="InformacaoMedica")]
		public InformacaoMedica InformacaoMedica { get; set; }

		[XmlElement(ElementName="InformacaoAdicional")]
		public InformacaoAdicional InformacaoAdicional { get; set; }

		[XmlElement(ElementName="Estado")]
		public String Estado { get; set; }

		/// <summary>
		/// Because MatriculaT derives from Matricula, each nested MatriculaT has this same
		/// property, so the structure can nest to any depth the document uses.
		/// </summary>
		[XmlElement(ElementName="MatriculaT")]
		public MatriculaT[] MatriculaT { get; set; }
	}

	/// <summary>
	/// Adds no members, so a MatriculaT element accepts exactly the same children as Matricula,
	/// including further MatriculaT elements.
	/// </summary>
	[XmlRoot(ElementName = "MatriculaT")]
	public class MatriculaT : Matricula
	{ 

	}

	/// <summary>
	/// Root type to pass to XmlSerializer; its XmlRoot name must match the document's top element,
	/// or deserialization throws InvalidOperationException.
	/// </summary>
	[XmlRoot(ElementName = "ListaMatriculas")]
	public class ListaMatriculas
	{ 

		[XmlElement(ElementName="DataExtracao")]
		public String DataExtracao { get; set; }

		/// <summary>
		/// The only numeric member, so its text must parse as an integer or deserialization throws;
		/// if the element is missing, the value stays 0. Nothing here ties it to the length of the
		/// Matricula array.
		/// </summary>
		[XmlElement(ElementName="TotalMatriculas")]
		public int TotalMatriculas { get; set; }

		/// <summary>
		/// Repeated Matricula elements directly under the root, with no wrapper, fill this array in
		/// document order.
		/// </summary>
		[XmlElement(ElementName="Matricula")]
		public Matricula[] Matricula { get; set; }
	    }
    }
}
