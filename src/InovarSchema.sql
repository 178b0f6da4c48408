-- Tabelas da base de dados da escola (Inovar) que a Central de Matrículas lê: só as colunas que o código usa.
CREATE TABLE IdentAluno (
    Pk_IdentAluno integer PRIMARY KEY,
    NumeroProcesso integer NOT NULL DEFAULT 0,
    NFiscal varchar(20),
    OutroDocIdent varchar(30)
);

CREATE TABLE EscolasAgrupamento (
    Pk_EscolasAgrupamento integer PRIMARY KEY,
    CodigoEscolaMISI varchar(20),
    Activa boolean NOT NULL DEFAULT true
);

CREATE TABLE Escolas_Misi (
    Cod_Escola integer PRIMARY KEY,
    Agrup_Id integer NOT NULL,
    Freguesia varchar(6)
);

CREATE TABLE EscolasPrivado_Misi (
    Codigo varchar(20) PRIMARY KEY
);

CREATE TABLE Turma (
    Pk_Turma integer PRIMARY KEY,
    Fk_Escola integer NOT NULL,
    AnoLectivo integer NOT NULL
);

CREATE TABLE Matricula (
    Fk_Turma integer NOT NULL,
    Fk_Aluno integer NOT NULL,
    Fk_SituacaoDaMatricula integer NOT NULL
);
