/*
 * Supplies fixed lookup tables of school curricular years, courses, elective options per course
 * and year, and school-grouping codes per municipality, each as lists of tuples keyed by an int
 * code. The year codes from AnosCurriculares are the keys that CursosPorAno maps to a single
 * course id and that OpcoesPorCursoAno pairs with a course id to select option names. Option rows
 * live in one static list built once when the class initializes and read by every option lookup.
 * Every other method rebuilds its table on each call, so each returned list is new to that call.
 * The municipality helpers read the same dictionary in both directions: municipality to its
 * groupings, and grouping back to its municipality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaBex.CentralCandidaturas
{
	/// <summary>
	/// All members are static, so the class holds no per-instance state; the only shared data is
	/// the option table in _OpcoesPorCursoAno.
	/// </summary>
	public class Listas
	{
        /// <summary>
        /// Returns curricular-year codes with labels. Codes 1 and 2 split pre-school into enrolment
        /// and renewal, codes 3 and 4 are not used, and codes 5 to 16 run through grades 1 to 12,
        /// so the grade is the code minus 4 (code 9 is the 5th grade). These are the year codes
        /// that CursosPorAno and OpcoesPorCursoAno take as anoCurricular.
        /// </summary>
        public static List<Tuple<int, string>> AnosCurriculares()
        {
            // The leading zeros in 01, 02 and so on are plain decimal int literals; C# has no
            // octal literals, so 09 is simply 9.
            return new List<Tuple<int, string>>
            {
                Tuple.Create(01, "Ensino Pré-Escolar, inscrição"),
                Tuple.Create(02, "Ensino Pré-Escolar, renovação"),
                Tuple.Create(05, "1.º Ano, Ensino Básico"),
                Tuple.Create(06, "2.º Ano, Ensino Básico"),
                Tuple.Create(07, "3.º Ano, Ensino Básico"),
                Tuple.Create(08, "4.º Ano, Ensino Básico"),
                Tuple.Create(09, "5.º Ano, Ensino Básico"),
                Tuple.Create(10, "6.º Ano, Ensino Básico"),
                Tuple.Create(11, "7.º Ano, Ensino Básico"),
                Tuple.Create(12, "8.º Ano, Ensino Básico"),
                Tuple.Create(13, "9.º Ano, Ensino Básico"),
                Tuple.Create(14, "10.º Ano, Ensino Secundário"),
                Tuple.Create(15, "11.º Ano, Ensino Secundário"),
                Tuple.Create(16, "12.º Ano, Ensino Secundário")
            };
        }

        /// <summary>
        /// Same year table but with a single pre-school entry: code 1 stands for pre-school as a
        /// whole and code 2 is absent, while codes 5 to 16 keep the labels of AnosCurriculares.
        /// CursosPorAno groups code 1 with code 2, so a year picked from either list leads to the
        /// same course.
        /// </summary>
        public static List<Tuple<int, string>> AnosCurricularesV2()
        {
            return new List<Tuple<int, string>>
            {
                Tuple.Create(01, "Ensino Pré-Escolar"),
                Tuple.Create(05, "1.º Ano, Ensino Básico"),
                Tuple.Create(06, "2.º Ano, Ensino Básico"),
                Tuple.Create(07, "3.º Ano, Ensino Básico"),
                Tuple.Create(08, "4.º Ano, Ensino Básico"),
                Tuple.Create(09, "5.º Ano, Ensino Básico"),
                Tuple.Create(10, "6.º Ano, Ensino Básico"),
                Tuple.Create(11, "7.º Ano, Ensino Básico"),
                Tuple.Create(12, "8.º Ano, Ensino Básico"),
                Tuple.Create(13, "9.º Ano, Ensino Básico"),
                Tuple.Create(14, "10.º Ano, Ensino Secundário"),
                Tuple.Create(15, "11.º Ano, Ensino Secundário"),
                Tuple.Create(16, "12.º Ano, Ensino Secundário")
            };
        }

        /// <summary>
        /// Returns course ids with names. The ids fall into bands: 480 and 521 for pre-school and
        /// the 1st cycle, 276 to 281 for the 2nd and 3rd cycles and the four secondary tracks, 340
        /// to 347 for the artistic secondary courses, and four-digit ids from 5151 upward, plus
        /// 70000, for the professional courses.
        /// </summary>
        public static List<Tuple<int, string>> Cursos()
        {
            // Entries are not in id order (5215 comes before 5214), so a course must be found by
            // matching Item1, never by position. The professional band matters in
            // OpcoesPorCursoAno, which treats any id above 5000 as a special case.
            return new List<Tuple<int, string>>
            {
                Tuple.Create(480, "Ensino Pré-Escolar"),
                Tuple.Create(521, "1.º Ciclo do Ensino Básico"),
                Tuple.Create(276, "2.º Ciclo do Ensino Básico"),
                Tuple.Create(277, "3.º Ciclo do Ensino Básico"),
                Tuple.Create(278, "Ensino Secundário, Ciências e Tecnologias"),
                Tuple.Create(279, "Ensino Secundário, Ciências Socioeconómicas"),
                Tuple.Create(280, "Ensino Secundário, Línguas e Humanidades"),
                Tuple.Create(281, "Ensino Secundário, Artes Visuais"),
                Tuple.Create(340, "Curso de Design de Comunicação"),
                Tuple.Create(341, "Curso de Design de Produto"),
                Tuple.Create(342, "Curso de Produção Artistica"),
                Tuple.Create(343, "Curso de Comunicação Audio-Visual"),
                Tuple.Create(344, "Curso Secundário de Dança"),
                Tuple.Create(345, "Curso Secundário de Música"),
                Tuple.Create(346, "Curso Secundário de Canto"),
                Tuple.Create(347, "Curso Secundário de Canto Gregoriano"),
                Tuple.Create(5212, "Animador Sociocultural"),
                Tuple.Create(5213, "Assistente de Arqueólogo"),
                Tuple.Create(5215, "Assistente de Conservação e Restauro - Azulejo, Pedra, Pintura Mural, Metais e Madeiras"),
                Tuple.Create(5214, "Assistente de Conservação e Restauro - Conservação do Património Cultural"),
                Tuple.Create(5216, "Assistente de Conservação e Restauro - Conservação e Restauro de Pintura"),
                Tuple.Create(5193, "Contramestre (Marinha Mercante)"),
                Tuple.Create(5359, "Modelista de Vestuário"),
                Tuple.Create(5317, "Produção Artística"),
                Tuple.Create(5333, "Técnico Auxiliar de Saúde"),
                Tuple.Create(5347, "Técnico de Ótica Ocular"),
                Tuple.Create(70000, "Técnico de Acompanhante de Turismo Equestre"),
                Tuple.Create(5341, "Técnico de Administração Naval"),
                Tuple.Create(5160, "Técnico de Análise Laboratorial"),
                Tuple.Create(5221, "Técnico de Animação 2D e 3D"),
                Tuple.Create(5418, "Técnico de Animação de Turismo"),
                Tuple.Create(5334, "Técnico de Apoio à Gestão Desportiva"),
                Tuple.Create(5222, "Técnico de Apoio à Infância"),
                Tuple.Create(5223, "Técnico de Apoio Psicossocial"),
                Tuple.Create(5228, "Técnico de Artes Gráficas"),
                Tuple.Create(5229, "Técnico de Audiovisuais"),
                Tuple.Create(5233, "Técnico de Auxiliar Protésico - Auditiva"),
                Tuple.Create(5232, "Técnico de Auxiliar Protésico - Orbitocraneal"),
                Tuple.Create(5234, "Técnico de Auxiliar Protésico - Ortopédica"),
                Tuple.Create(5230, "Técnico de Auxiliar Protésico - Prótese Dentária"),
                Tuple.Create(5231, "Técnico de Auxiliar Protésico - Prótese Maxilo-Facial"),
                Tuple.Create(5343, "Técnico de Banca e Seguros"),
                Tuple.Create(5235, "Técnico de Biblioteca, Arquivo e Documentação"),
                Tuple.Create(5338, "Técnico de Cantaria Artística"),
                Tuple.Create(5237, "Técnico de Cartografia"),
                Tuple.Create(5206, "Técnico de Cerâmica Artística"),
                Tuple.Create(5337, "Técnico de Comércio"),
                Tuple.Create(5238, "Técnico de Comunicação, Marketing, Relações Públicas e Publicidade"),
                Tuple.Create(5330, "Técnico de Construção Civil / Desenho de Construção Civil"),
                Tuple.Create(5178, "Técnico de Construção Civil / Organização e Preparação de Obra - Construção Civil"),
                Tuple.Create(5180, "Técnico de Construção Civil / Organização e Preparação de Obra - Medições e Orçamentos"),
                Tuple.Create(5179, "Técnico de Construção Civil / Organização e Preparação de Obra - Topografia"),
                Tuple.Create(5176, "Técnico de Construção Civil / Técnico de Obra - Construção Tradicional Ecoambiental"),
                Tuple.Create(5175, "Técnico de Construção Civil / Técnico de Obra - Edifícios"),
                Tuple.Create(5177, "Técnico de Construção Civil / Técnico de Obra - Infra-estrutura Urbanas"),
                Tuple.Create(5194, "Técnico de Construção Naval / Embarcações de Recreio"),
                Tuple.Create(5346, "Técnico de Contabilidade"),
                Tuple.Create(5239, "Técnico de Coordenação de Produção de Moda"),
                Tuple.Create(5275, "Técnico de Desenho Digital 3D"),
                Tuple.Create(5356, "Técnico de Desenho de Calçado e Marroquinaria"),
                Tuple.Create(5196, "Técnico de Desenho de Construções Mecânicas - Modelação Gráfica de Moldes"),
                Tuple.Create(5195, "Técnico de Desenho de Construções Mecânicas - Moldes"),
                Tuple.Create(5245, "Técnico de Design Gráfico"),
                Tuple.Create(5408, "Técnico de Desporto"),
                Tuple.Create(5186, "Técnico de Electrónica e Telecomunicações"),
                Tuple.Create(5182, "Técnico de Electrónica, Áudio, Vídeo e TV"),
                Tuple.Create(5183, "Técnico de Electrónica, Automação e Comando"),
                Tuple.Create(5185, "Técnico de Electrónica, Automação e Instrumentação"),
                Tuple.Create(5181, "Técnico de Electricidade Naval"),
                Tuple.Create(5187, "Técnico de Electrotecnia"),
                Tuple.Create(5420, "Técnico de Eletrónica Médica"),
                Tuple.Create(5352, "Técnico de Eletrónica, Automação e Computadores"),
                Tuple.Create(5198, "Técnico de Energias Renováveis - Sistemas Eólicos"),
                Tuple.Create(5197, "Técnico de Energias Renováveis - Sistemas Solares"),
                Tuple.Create(5199, "Técnico de Energias Renováveis - Sistemas de Bioenergia"),
                Tuple.Create(5247, "Técnico de Fotografia"),
                Tuple.Create(5200, "Técnico de Frio e Climatização"),
                Tuple.Create(5201, "Técnico de Gás"),
                Tuple.Create(5156, "Técnico de Gestão Cinegética"),
                Tuple.Create(5348, "Técnico de Gestão Desportiva"),
                Tuple.Create(5340, "Técnico de Gestão Equina"),
                Tuple.Create(5191, "Técnico de Gestão de Equipamentos Informáticos"),
                Tuple.Create(5208, "Técnico de Gestão de Produção Têxtil e Vestuário"),
                Tuple.Create(5204, "Técnico de Gestão do Ambiente"),
                Tuple.Create(5192, "Técnico de Gestão e Programação de Sistemas Informáticos"),
                Tuple.Create(5332, "Técnico de Gestão"),
                Tuple.Create(5205, "Técnico de Higiene e Segurança do Trabalho"),
                Tuple.Create(5345, "Técnico de Informática de Gestão"),
                Tuple.Create(5188, "Técnico de Instalações Eléctricas"),
                Tuple.Create(5151, "Técnico de Jardinagem e Espaços Verdes"),
                Tuple.Create(5354, "Técnico de Joalharia/Cravador"),
                Tuple.Create(5358, "Técnico de Logística"),
                Tuple.Create(5252, "Técnico de Manutenção Industrial - Aeronaves"),
                Tuple.Create(5249, "Técnico de Manutenção Industrial - Electromecânica"),
                Tuple.Create(5251, "Técnico de Manutenção Industrial - Mecatrónica Automóvel"),
                Tuple.Create(5250, "Técnico de Manutenção Industrial - Mecatrónica"),
                Tuple.Create(5202, "Técnico de Manutenção Industrial / Electromecânica"),
                Tuple.Create(5344, "Técnico de Marketing"),
                Tuple.Create(5203, "Técnico de Mecânica Naval"),
                Tuple.Create(5158, "Técnico de Mecânica/Manutenção Industrial"),
                Tuple.Create(5189, "Técnico de Mecatrónica"),
                Tuple.Create(5254, "Técnico de Multimédia"),
                Tuple.Create(5355, "Técnico de Museografia e Gestão do Património"),
                Tuple.Create(5423, "Técnico de Operações Turísticas"),
                Tuple.Create(5326, "Técnico de Organização de Eventos"),
                Tuple.Create(5257, "Técnico de Pedreiras"),
                Tuple.Create(5325, "Técnico de Processamento e Controlo de Qualidade Alimentar"),
                Tuple.Create(5152, "Técnico de Produção Agrária - Produção Animal"),
                Tuple.Create(5161, "Técnico de Produção Agrária - Produção Vegetal"),
                Tuple.Create(5162, "Técnico de Produção Agrária - Transformação"),
                Tuple.Create(5259, "Técnico de Produção em Metalomecânica - Controle da Qualidade"),
                Tuple.Create(5258, "Técnico de Produção em Metalomecânica - Programação e Maquinação"),
                Tuple.Create(5331, "Técnico de Protecção Civil"),
                Tuple.Create(5327, "Técnico de Química Industrial"),
                Tuple.Create(5261, "Técnico de Qualidade / Calçado e Marroquinaria"),
                Tuple.Create(5339, "Técnico de Recepção"),
                Tuple.Create(5262, "Técnico de Recuperação do Património Edificado"),
                Tuple.Create(5166, "Técnico de Recursos Florestais e Ambientais"),
                Tuple.Create(5263, "Técnico de Restauração - Cozinha - Pastelaria"),
                Tuple.Create(5264, "Técnico de Restauração - Restaurante - Bar"),
                Tuple.Create(5342, "Técnico de Secretariado"),
                Tuple.Create(5265, "Técnico de Segurança e Salvamento em Meio Aquático"),
                Tuple.Create(5266, "Técnico de Serviços Jurídicos"),
                Tuple.Create(5267, "Técnico de Sistemas de Informação Geográfica"),
                Tuple.Create(5268, "Técnico de Som"),
                Tuple.Create(5210, "Técnico de Termalismo"),
                Tuple.Create(5209, "Técnico de Tinturaria, Estamparia e Acabamentos"),
                Tuple.Create(5271, "Técnico de Transformação de Plásticos"),
                Tuple.Create(5272, "Técnico de Transportes"),
                Tuple.Create(5336, "Técnico de Turismo Ambiental e Rural"),
                Tuple.Create(5269, "Técnico de Turismo"),
                Tuple.Create(5273, "Técnico de Vídeo"),
                Tuple.Create(5173, "Técnico de Vendas"),
                Tuple.Create(5207, "Técnico de Vidro Artístico"),
                Tuple.Create(5167, "Técnico de Viticultura e Enologia"),
                Tuple.Create(5174, "Técnico de Vitrinismo"),
                Tuple.Create(5274, "Topógrafo-Geómetra")
            };
        }

        /// <summary>
        /// Narrows Cursos to the one course that a basic-education or pre-school year belongs to,
        /// grouping year codes through the IsIn calls: 1 and 2 give 480, 5 to 8 give 521, 9 and 10
        /// give 276, and 11 to 13 give 277. The branches are tested in this order and the first
        /// match returns.
        /// </summary>
        public static List<Tuple<int, string>> CursosPorAno(int anoCurricular)
        {
            // The full course list is built first and then filtered; ids 480, 521, 276 and 277
            // each occur once in Cursos, so each matching branch returns a new list with exactly
            // one tuple.
            var ret = Cursos();

            // pré-escolar
            if (anoCurricular.IsIn(1, 2))
            {
                // Example: year 2 (pre-school renewal) returns a list holding (480, "Ensino
                // Pré-Escolar").
                return ret.Where(t => t.Item1 == 480).ToList();
            }

            // 1.º ciclo
            if (anoCurricular.IsIn(5, 6, 7, 8))
            {
                // Years 5 to 8 are grades 1 to 4; year 7 (3rd grade) returns a list holding (521,
                // "1.º Ciclo do Ensino Básico").
                return ret.Where(t => t.Item1 == 521).ToList();
            }

            // 2.º ciclo
            if (anoCurricular.IsIn(9, 10))
            {
                // Years 9 and 10 are the 5th and 6th grades, both under course 276.
                return ret.Where(t => t.Item1 == 276).ToList();
            }

            // 3.º ciclo
            if (anoCurricular.IsIn(11, 12, 13))
            {
                // Years 11 to 13 are grades 7 to 9, all under course 277.
                return ret.Where(t => t.Item1 == 277).ToList();
            }

            // Any other code, including the secondary years 14 to 16 and the unused 3 and 4,
            // returns a one-element list holding id 0 rather than an empty list, so a caller sees
            // Count 1 and has to test the id for 0 to tell that no course matched.
            return new List<Tuple<int, string>>
            {
                Tuple.Create(0, "")
            };
        }

        #region Opções por curso e ano curricular

		/// <summary>
		/// Option table of (course id, year code, option name) triples, filled once by
		/// InitOpcoesPorCursoAno when the class's static fields initialize, before any static
		/// member is first used, and afterwards only read by OpcoesPorCursoAno. A course and year
		/// can have many rows, one per option, and their insertion order is the order callers
		/// receive.
		/// </summary>
		static List<Tuple<int, int, string>> _OpcoesPorCursoAno = InitOpcoesPorCursoAno();

        /// <summary>
        /// Builds the option table in a fixed sequence: Educação Moral e Religiosa for the 1st and
        /// 2nd cycles, languages plus that subject for the 3rd cycle, then for each secondary track
        /// its year-14 subjects, a year-15 row holding only that subject and the year-16 electives,
        /// and finally that subject for the artistic courses 340 to 347 in years 14 to 16. It reads
        /// nothing from outside, so the table is identical on every run.
        /// </summary>
        private static List<Tuple<int, int, string>> InitOpcoesPorCursoAno()
        {
            var ret = new List<Tuple<int, int, string>>();

            // Nested loops add one row per year and course: 4 years times 3 ids gives 12 rows, all
            // naming Educação Moral e Religiosa.
            foreach (var ano in new[] { 5, 6, 7, 8 })
            {
                foreach (var curso in new[] { 521, 367, 275 })
                {
                    ret.Add(Tuple.Create(curso, ano, "Educação Moral e Religiosa"));
                }
            }

            // The 2nd cycle (course 276, years 9 and 10) offers only Educação Moral e Religiosa.
            ret.Add(Tuple.Create(276, 9, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(276, 10, "Educação Moral e Religiosa"));

            // Year 11 (7th grade) of course 277 is the only basic-education year with
            // foreign-language options; years 12 and 13 keep only Educação Moral e Religiosa,
            // giving 7 rows for this course.
            ret.Add(Tuple.Create(277, 11, "Francês"));
            ret.Add(Tuple.Create(277, 11, "Espanhol"));
            ret.Add(Tuple.Create(277, 11, "Alemão"));
            ret.Add(Tuple.Create(277, 11, "Mandarim"));
            ret.Add(Tuple.Create(277, 11, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(277, 12, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(277, 13, "Educação Moral e Religiosa"));

            // Science and technology track, course 278: four rows in year 14, one in year 15 and
            // twenty electives in year 16, 25 rows in all. A lookup of (278, 15) therefore returns
            // a single name.
            ret.Add(Tuple.Create(278, 14, "Biologia e Geologia"));
            ret.Add(Tuple.Create(278, 14, "Física e Química A"));
            ret.Add(Tuple.Create(278, 14, "Geometria Descritiva A"));
            ret.Add(Tuple.Create(278, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(278, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(278, 16, "Biologia"));
            ret.Add(Tuple.Create(278, 16, "Física"));
            ret.Add(Tuple.Create(278, 16, "Geologia"));
            ret.Add(Tuple.Create(278, 16, "Química"));
            ret.Add(Tuple.Create(278, 16, "Antropologia"));
            ret.Add(Tuple.Create(278, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(278, 16, "Ciência Política"));
            ret.Add(Tuple.Create(278, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(278, 16, "Direito"));
            ret.Add(Tuple.Create(278, 16, "Economia C"));
            ret.Add(Tuple.Create(278, 16, "Filosofia A"));
            ret.Add(Tuple.Create(278, 16, "Geografia C"));
            ret.Add(Tuple.Create(278, 16, "Grego"));
            ret.Add(Tuple.Create(278, 16, "Inglês"));
            ret.Add(Tuple.Create(278, 16, "Francês"));
            ret.Add(Tuple.Create(278, 16, "Espanhol"));
            ret.Add(Tuple.Create(278, 16, "Alemão"));
            ret.Add(Tuple.Create(278, 16, "Mandarim"));
            ret.Add(Tuple.Create(278, 16, "Psicologia B"));
            ret.Add(Tuple.Create(278, 16, "Educação Moral e Religiosa"));

            // Id 200 repeats the 278 rows entry for entry, so both ids return the same options;
            // editing one block without the other makes their results diverge.
            ret.Add(Tuple.Create(200, 14, "Biologia e Geologia"));
            ret.Add(Tuple.Create(200, 14, "Física e Química A"));
            ret.Add(Tuple.Create(200, 14, "Geometria Descritiva A"));
            ret.Add(Tuple.Create(200, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(200, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(200, 16, "Biologia"));
            ret.Add(Tuple.Create(200, 16, "Física"));
            ret.Add(Tuple.Create(200, 16, "Geologia"));
            ret.Add(Tuple.Create(200, 16, "Química"));
            ret.Add(Tuple.Create(200, 16, "Antropologia"));
            ret.Add(Tuple.Create(200, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(200, 16, "Ciência Política"));
            ret.Add(Tuple.Create(200, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(200, 16, "Direito"));
            ret.Add(Tuple.Create(200, 16, "Economia C"));
            ret.Add(Tuple.Create(200, 16, "Filosofia A"));
            ret.Add(Tuple.Create(200, 16, "Geografia C"));
            ret.Add(Tuple.Create(200, 16, "Grego"));
            ret.Add(Tuple.Create(200, 16, "Inglês"));
            ret.Add(Tuple.Create(200, 16, "Francês"));
            ret.Add(Tuple.Create(200, 16, "Espanhol"));
            ret.Add(Tuple.Create(200, 16, "Alemão"));
            ret.Add(Tuple.Create(200, 16, "Mandarim"));
            ret.Add(Tuple.Create(200, 16, "Psicologia B"));
            ret.Add(Tuple.Create(200, 16, "Educação Moral e Religiosa"));



            // Socio-economic track, course 279: year 14 has Economia A, Geografia A and História
            // B, and its eighteen year-16 rows add Sociologia while keeping Química and the shared
            // electives, 23 rows in all.
            ret.Add(Tuple.Create(279, 14, "Economia A"));
            ret.Add(Tuple.Create(279, 14, "Geografia A"));
            ret.Add(Tuple.Create(279, 14, "História B"));
            ret.Add(Tuple.Create(279, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(279, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(279, 16, "Economia C"));
            ret.Add(Tuple.Create(279, 16, "Geografia C"));
            ret.Add(Tuple.Create(279, 16, "Sociologia"));
            ret.Add(Tuple.Create(279, 16, "Química"));
            ret.Add(Tuple.Create(279, 16, "Antropologia"));
            ret.Add(Tuple.Create(279, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(279, 16, "Ciência Política"));
            ret.Add(Tuple.Create(279, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(279, 16, "Direito"));
            ret.Add(Tuple.Create(279, 16, "Filosofia A"));
            ret.Add(Tuple.Create(279, 16, "Grego"));
            ret.Add(Tuple.Create(279, 16, "Inglês"));
            ret.Add(Tuple.Create(279, 16, "Francês"));
            ret.Add(Tuple.Create(279, 16, "Espanhol"));
            ret.Add(Tuple.Create(279, 16, "Alemão"));
            ret.Add(Tuple.Create(279, 16, "Mandarim"));
            ret.Add(Tuple.Create(279, 16, "Psicologia B"));
            ret.Add(Tuple.Create(279, 16, "Educação Moral e Religiosa"));

            // Id 201 repeats the 279 rows one for one.
            ret.Add(Tuple.Create(201, 14, "Economia A"));
            ret.Add(Tuple.Create(201, 14, "Geografia A"));
            ret.Add(Tuple.Create(201, 14, "História B"));
            ret.Add(Tuple.Create(201, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(201, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(201, 16, "Economia C"));
            ret.Add(Tuple.Create(201, 16, "Geografia C"));
            ret.Add(Tuple.Create(201, 16, "Sociologia"));
            ret.Add(Tuple.Create(201, 16, "Química"));
            ret.Add(Tuple.Create(201, 16, "Antropologia"));
            ret.Add(Tuple.Create(201, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(201, 16, "Ciência Política"));
            ret.Add(Tuple.Create(201, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(201, 16, "Direito"));
            ret.Add(Tuple.Create(201, 16, "Filosofia A"));
            ret.Add(Tuple.Create(201, 16, "Grego"));
            ret.Add(Tuple.Create(201, 16, "Inglês"));
            ret.Add(Tuple.Create(201, 16, "Francês"));
            ret.Add(Tuple.Create(201, 16, "Espanhol"));
            ret.Add(Tuple.Create(201, 16, "Alemão"));
            ret.Add(Tuple.Create(201, 16, "Mandarim"));
            ret.Add(Tuple.Create(201, 16, "Psicologia B"));
            ret.Add(Tuple.Create(201, 16, "Educação Moral e Religiosa"));



            // Languages and humanities track, course 280, has the largest year-14 set, ten rows,
            // most of them languages, plus nineteen year-16 rows, 30 rows in all.
            ret.Add(Tuple.Create(280, 14, "Geografia A"));
            ret.Add(Tuple.Create(280, 14, "Latim A"));
            ret.Add(Tuple.Create(280, 14, "Inglês"));
            ret.Add(Tuple.Create(280, 14, "Francês"));
            ret.Add(Tuple.Create(280, 14, "Espanhol"));
            ret.Add(Tuple.Create(280, 14, "Alemão"));
            ret.Add(Tuple.Create(280, 14, "Mandarim"));
            ret.Add(Tuple.Create(280, 14, "Literatura Portuguesa"));
            ret.Add(Tuple.Create(280, 14, "Matemática Aplicada às Ciências Sociais"));
            ret.Add(Tuple.Create(280, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(280, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(280, 16, "Filosofia A"));
            ret.Add(Tuple.Create(280, 16, "Geografia C"));
            ret.Add(Tuple.Create(280, 16, "Latim B"));
            ret.Add(Tuple.Create(280, 16, "Inglês"));
            ret.Add(Tuple.Create(280, 16, "Francês"));
            ret.Add(Tuple.Create(280, 16, "Espanhol"));
            ret.Add(Tuple.Create(280, 16, "Alemão"));
            ret.Add(Tuple.Create(280, 16, "Mandarim"));
            ret.Add(Tuple.Create(280, 16, "Literatura de Língua Portuguesa"));
            ret.Add(Tuple.Create(280, 16, "Psicologia B"));
            ret.Add(Tuple.Create(280, 16, "Sociologia"));
            ret.Add(Tuple.Create(280, 16, "Antropologia"));
            ret.Add(Tuple.Create(280, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(280, 16, "Ciência Política"));
            ret.Add(Tuple.Create(280, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(280, 16, "Direito"));
            ret.Add(Tuple.Create(280, 16, "Economia C"));
            ret.Add(Tuple.Create(280, 16, "Grego"));
            ret.Add(Tuple.Create(280, 16, "Educação Moral e Religiosa"));

            // Id 202 repeats the 280 rows one for one.
            ret.Add(Tuple.Create(202, 14, "Geografia A"));
            ret.Add(Tuple.Create(202, 14, "Latim A"));
            ret.Add(Tuple.Create(202, 14, "Inglês"));
            ret.Add(Tuple.Create(202, 14, "Francês"));
            ret.Add(Tuple.Create(202, 14, "Espanhol"));
            ret.Add(Tuple.Create(202, 14, "Alemão"));
            ret.Add(Tuple.Create(202, 14, "Mandarim"));
            ret.Add(Tuple.Create(202, 14, "Literatura Portuguesa"));
            ret.Add(Tuple.Create(202, 14, "Matemática Aplicada às Ciências Sociais"));
            ret.Add(Tuple.Create(202, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(202, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(202, 16, "Filosofia A"));
            ret.Add(Tuple.Create(202, 16, "Geografia C"));
            ret.Add(Tuple.Create(202, 16, "Latim B"));
            ret.Add(Tuple.Create(202, 16, "Inglês"));
            ret.Add(Tuple.Create(202, 16, "Francês"));
            ret.Add(Tuple.Create(202, 16, "Espanhol"));
            ret.Add(Tuple.Create(202, 16, "Alemão"));
            ret.Add(Tuple.Create(202, 16, "Mandarim"));
            ret.Add(Tuple.Create(202, 16, "Literatura de Língua Portuguesa"));
            ret.Add(Tuple.Create(202, 16, "Psicologia B"));
            ret.Add(Tuple.Create(202, 16, "Sociologia"));
            ret.Add(Tuple.Create(202, 16, "Antropologia"));
            ret.Add(Tuple.Create(202, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(202, 16, "Ciência Política"));
            ret.Add(Tuple.Create(202, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(202, 16, "Direito"));
            ret.Add(Tuple.Create(202, 16, "Economia C"));
            ret.Add(Tuple.Create(202, 16, "Grego"));
            ret.Add(Tuple.Create(202, 16, "Educação Moral e Religiosa"));




            // Visual arts track, course 281: year 14 has Geometria Descritiva A, Matemática B and
            // História da Cultura e das Artes, and year 16 opens with three workshop and materials
            // subjects before the shared electives, 24 rows in all.
            ret.Add(Tuple.Create(281, 14, "Geometria Descritiva A"));
            ret.Add(Tuple.Create(281, 14, "Matemática B"));
            ret.Add(Tuple.Create(281, 14, "História da Cultura e das Artes"));
            ret.Add(Tuple.Create(281, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(281, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(281, 16, "Oficina de Artes"));
            ret.Add(Tuple.Create(281, 16, "Oficina de Multimédia B"));
            ret.Add(Tuple.Create(281, 16, "Materiais e Tecnologias"));
            ret.Add(Tuple.Create(281, 16, "Antropologia"));
            ret.Add(Tuple.Create(281, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(281, 16, "Ciência Política"));
            ret.Add(Tuple.Create(281, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(281, 16, "Direito"));
            ret.Add(Tuple.Create(281, 16, "Economia C"));
            ret.Add(Tuple.Create(281, 16, "Filosofia A"));
            ret.Add(Tuple.Create(281, 16, "Geografia C"));
            ret.Add(Tuple.Create(281, 16, "Grego"));
            ret.Add(Tuple.Create(281, 16, "Inglês"));
            ret.Add(Tuple.Create(281, 16, "Francês"));
            ret.Add(Tuple.Create(281, 16, "Espanhol"));
            ret.Add(Tuple.Create(281, 16, "Alemão"));
            ret.Add(Tuple.Create(281, 16, "Mandarim"));
            ret.Add(Tuple.Create(281, 16, "Psicologia B"));
            ret.Add(Tuple.Create(281, 16, "Educação Moral e Religiosa"));

            // Id 203 repeats the 281 rows one for one.
            ret.Add(Tuple.Create(203, 14, "Geometria Descritiva A"));
            ret.Add(Tuple.Create(203, 14, "Matemática B"));
            ret.Add(Tuple.Create(203, 14, "História da Cultura e das Artes"));
            ret.Add(Tuple.Create(203, 14, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(203, 15, "Educação Moral e Religiosa"));
            ret.Add(Tuple.Create(203, 16, "Oficina de Artes"));
            ret.Add(Tuple.Create(203, 16, "Oficina de Multimédia B"));
            ret.Add(Tuple.Create(203, 16, "Materiais e Tecnologias"));
            ret.Add(Tuple.Create(203, 16, "Antropologia"));
            ret.Add(Tuple.Create(203, 16, "Aplicações Informáticas B"));
            ret.Add(Tuple.Create(203, 16, "Ciência Política"));
            ret.Add(Tuple.Create(203, 16, "Clássicos da Literatura"));
            ret.Add(Tuple.Create(203, 16, "Direito"));
            ret.Add(Tuple.Create(203, 16, "Economia C"));
            ret.Add(Tuple.Create(203, 16, "Filosofia A"));
            ret.Add(Tuple.Create(203, 16, "Geografia C"));
            ret.Add(Tuple.Create(203, 16, "Grego"));
            ret.Add(Tuple.Create(203, 16, "Inglês"));
            ret.Add(Tuple.Create(203, 16, "Francês"));
            ret.Add(Tuple.Create(203, 16, "Espanhol"));
            ret.Add(Tuple.Create(203, 16, "Alemão"));
            ret.Add(Tuple.Create(203, 16, "Mandarim"));
            ret.Add(Tuple.Create(203, 16, "Psicologia B"));
            ret.Add(Tuple.Create(203, 16, "Educação Moral e Religiosa"));

            // The artistic courses 340 to 347 get only Educação Moral e Religiosa in each of years
            // 14 to 16: 3 years times 8 ids adds 24 rows.
            foreach (var i in new[] { 14, 15, 16 })
            {
                foreach (var j in new[] { 340, 341, 342, 343, 344, 345, 346, 347 })
                {
                    ret.Add(Tuple.Create(j, i, "Educação Moral e Religiosa"));
                }
            }

            // The finished table holds 249 rows: 12 + 2 + 7 from the basic cycles, 25, 23, 30 and
            // 24 for each of the four tracks counted twice with their copies, and 24 from the
            // artistic loop.
            return ret;
        }
        #endregion

        /// <summary>
        /// Returns the option names for one course and year. A course id above 5000, the
        /// professional band of Cursos, in year 14 gets a fixed pair without consulting the table;
        /// every other pair is matched on both id and year against _OpcoesPorCursoAno, and the
        /// names come back in table order. A pair with no rows yields an empty list, not null.
        /// </summary>
        public static List<string> OpcoesPorCursoAno(int idCurso, int anoCurricular)
        {
            // The shortcut needs an id strictly above 5000 and year 14 exactly, so a professional
            // course in year 15 or 16 finds no table rows and gets an empty list. Example: (5346,
            // 14) gives Inglês and Francês, while (5346, 15) gives an empty list.
            if (idCurso > 5000 && anoCurricular == 14)
            {
                return new List<string> { "Inglês", "Francês" };
            }

            // Example: (277, 11) gives Francês, Espanhol, Alemão, Mandarim and Educação Moral e
            // Religiosa in that order; (277, 14) gives an empty list. ToList builds a new list, so
            // a caller that edits the result leaves the shared table unchanged.
            return _OpcoesPorCursoAno.Where(t => t.Item1 == idCurso && t.Item2 == anoCurricular).Select(t => t.Item3).ToList();
        }

        /// <summary>
        /// Maps a municipality code to the grouping codes listed under it; three municipalities are
        /// present. A new dictionary is built on every call, so each lookup below pays that cost
        /// each time but never shares a mutable collection with another caller.
        /// </summary>
        public static Dictionary<int, List<int>> DevolveAgrupamentoPorMunicipio()
        {
            // No grouping code appears under two municipalities, which keeps the reverse lookup in
            // DevolveCodigoMunicipioDoAgrupamento down to a single possible answer.
            return new Dictionary<int, List<int>>()
            {
                { 1110, new List<int>() { 121617, 171979, 171803, 171487, 171815, 171827, 172376, 171475, 171980, 172110, 402606 } },
                { 1115, new List<int>() { 170264, 171463, 171451, 171232, 172431, 171669, 170161, 172182, 170719, 172303, 171244, 170744 } },
                { 1105, new List<int>() { 170690, 172443, 170756, 172273, 172250, 170732, 170707, 170689, 172261, 170677, 170768, 1105158, 508410 } },
            };
        }

        /// <summary>
        /// Returns the grouping codes of one municipality, or an empty list for a code not in the
        /// table, so callers can enumerate the result without a null check.
        /// </summary>
        public static List<int> DevolveAgrupamentosDoMunicipio(int codigoMunicipio)
        {
            var dict = DevolveAgrupamentoPorMunicipio();
            // Testing ContainsKey first avoids the KeyNotFoundException the indexer would throw
            // for an unknown key. Example: 1115 returns its twelve codes, while 9999 returns an
            // empty list.
            if (!dict.ContainsKey(codigoMunicipio))
            {
                return new List<int>();
            }
            // The list belongs to a dictionary built just for this call, so a caller may change it
            // without affecting any later call.
            return dict[codigoMunicipio];
        }

        /// <summary>
        /// Reverse lookup from a grouping code to the municipality that lists it. SelectMany
        /// flattens the dictionary into (municipality entry, grouping) pairs, Where keeps the pairs
        /// whose grouping matches, and the key of the first match is returned. An unknown code
        /// returns 0, the default int from FirstOrDefault, so 0 has to be read as not found.
        /// Example: 172431 gives 1115, 1105158 gives 1105, and 42 gives 0.
        /// </summary>
        public static int DevolveCodigoMunicipioDoAgrupamento(int codigoAgrupamento)
        {
            // ToList collects every match before FirstOrDefault takes one; since each grouping
            // sits under one municipality, there is at most one match.
            return DevolveAgrupamentoPorMunicipio()
                .SelectMany(municipio => municipio.Value, (municipio, agrupamento) => new { municipio, agrupamento })
                .Where(a => a.agrupamento == codigoAgrupamento).Select(a => a.municipio.Key).ToList().FirstOrDefault();
        }
    }
}
