-- Esquema MariaDB de la base de datos del programa (las entidades de BDDataContext y las tablas que nombra el SQL del módulo).
-- Se ejecuta sobre una base de datos ya creada; se puede volver a ejecutar.

CREATE TABLE IF NOT EXISTS PAC_Imagen (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre VARCHAR(100) NULL,
    Imagen LONGBLOB NULL,
    Icono32 LONGBLOB NULL
);

CREATE TABLE IF NOT EXISTS PAC_Persona (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    NombreCompleto VARCHAR(200) NOT NULL
);

-- Teléfonos de agenda: IDPersona null es la agenda del centro
CREATE TABLE IF NOT EXISTS PAC_TelefonoAgenda (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Telefono VARCHAR(50) NOT NULL,
    Nombre VARCHAR(100) NULL,
    Visible BOOLEAN NOT NULL,
    Favorito BOOLEAN NOT NULL,
    Alias VARCHAR(50) NULL,
    IDPersona INT NULL,
    FOREIGN KEY (IDPersona) REFERENCES PAC_Persona (ID)
);

-- Configuraciones en XML por tipo (PGConfiguracion.TipoConfiguracion) e identificador
CREATE TABLE IF NOT EXISTS PGC_Configuracion (
    Tipo INT NOT NULL,
    ID INT NOT NULL,
    Configuracion LONGTEXT NULL,
    PRIMARY KEY (Tipo, ID)
);

CREATE TABLE IF NOT EXISTS TRA_Trabajador (
    ID INT NOT NULL PRIMARY KEY,
    IDUsuario INT NULL,
    FOREIGN KEY (ID) REFERENCES PAC_Persona (ID)
);

-- Zonas y plazas

CREATE TABLE IF NOT EXISTS PLA_ServicioPlaza (
    ID INT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS PLA_TipoPlaza (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Descripcion VARCHAR(255) NULL,
    IDServicioPlaza INT NULL,
    FOREIGN KEY (IDServicioPlaza) REFERENCES PLA_ServicioPlaza (ID)
);

CREATE TABLE IF NOT EXISTS PLA_Plaza (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Descripcion VARCHAR(255) NULL,
    IDTipoPlaza INT NOT NULL,
    FOREIGN KEY (IDTipoPlaza) REFERENCES PLA_TipoPlaza (ID)
);

CREATE TABLE IF NOT EXISTS PLA_AsignacionPlaza (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDPlaza INT NOT NULL,
    FOREIGN KEY (IDPlaza) REFERENCES PLA_Plaza (ID)
);

CREATE TABLE IF NOT EXISTS PLA_TipoZona (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Descripcion VARCHAR(255) NULL,
    IDImagen INT NULL,
    TienePlano BOOLEAN NULL,
    TienePosicionEnPlano BOOLEAN NOT NULL,
    Color INT NULL,
    IDTipoPlaza INT NULL,
    FOREIGN KEY (IDImagen) REFERENCES PAC_Imagen (ID),
    FOREIGN KEY (IDTipoPlaza) REFERENCES PLA_TipoPlaza (ID)
);

-- Configuracion: XML con el área de la zona en el plano de su padre
CREATE TABLE IF NOT EXISTS PLA_Zona (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Descripcion VARCHAR(255) NULL,
    IDTipoZona INT NOT NULL,
    IDPadre INT NULL,
    IDPlaza INT NULL,
    Posicion INT NOT NULL,
    IDImagen INT NULL,
    Configuracion LONGTEXT NULL,
    FOREIGN KEY (IDTipoZona) REFERENCES PLA_TipoZona (ID),
    FOREIGN KEY (IDPadre) REFERENCES PLA_Zona (ID),
    FOREIGN KEY (IDPlaza) REFERENCES PLA_Plaza (ID),
    FOREIGN KEY (IDImagen) REFERENCES PAC_Imagen (ID)
);

-- Recursos

CREATE TABLE IF NOT EXISTS REC_TipoRecurso (
    ID INT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Referencia VARCHAR(50) NULL,
    Instalable BOOLEAN NOT NULL,
    IDImagen INT NULL,
    FOREIGN KEY (IDImagen) REFERENCES PAC_Imagen (ID)
);

-- Tipos de recurso que admiten recursos hijos
CREATE TABLE IF NOT EXISTS REC_TipoRecursoPadre (
    IDTipoRecurso INT NOT NULL PRIMARY KEY,
    FOREIGN KEY (IDTipoRecurso) REFERENCES REC_TipoRecurso (ID)
);

-- Los recursos del tipo IDTipoRecurso pueden colgar de los del tipo IDTipoRecursoPadre
CREATE TABLE IF NOT EXISTS REC_TipoRecurso_TipoRecursoPadre (
    IDTipoRecurso INT NOT NULL,
    IDTipoRecursoPadre INT NOT NULL,
    PRIMARY KEY (IDTipoRecurso, IDTipoRecursoPadre),
    FOREIGN KEY (IDTipoRecurso) REFERENCES REC_TipoRecurso (ID),
    FOREIGN KEY (IDTipoRecursoPadre) REFERENCES REC_TipoRecursoPadre (IDTipoRecurso)
);

-- Tipos de zona en los que se pueden instalar los recursos de un tipo (sin filas: en cualquiera)
CREATE TABLE IF NOT EXISTS REC_TipoRecurso_TipoZona (
    IDTipoRecurso INT NOT NULL,
    IDTipoZona INT NOT NULL,
    PRIMARY KEY (IDTipoRecurso, IDTipoZona),
    FOREIGN KEY (IDTipoRecurso) REFERENCES REC_TipoRecurso (ID),
    FOREIGN KEY (IDTipoZona) REFERENCES PLA_TipoZona (ID) ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS REC_TipoEstadoRecurso (
    ID INT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS REC_Recurso (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDTipoRecurso INT NOT NULL,
    IDTipoEstadoRecurso INT NOT NULL,
    IDRecursoPadre INT NULL,
    IDZona INT NULL,
    NSerie VARCHAR(50) NULL,
    Descripcion VARCHAR(255) NULL,
    Configuracion LONGTEXT NULL,
    FOREIGN KEY (IDTipoRecurso) REFERENCES REC_TipoRecurso (ID),
    FOREIGN KEY (IDTipoEstadoRecurso) REFERENCES REC_TipoEstadoRecurso (ID),
    FOREIGN KEY (IDRecursoPadre) REFERENCES REC_Recurso (ID),
    FOREIGN KEY (IDZona) REFERENCES PLA_Zona (ID)
);

CREATE TABLE IF NOT EXISTS RON_MarcaPlantilla (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDRecurso INT NOT NULL,
    FOREIGN KEY (IDRecurso) REFERENCES REC_Recurso (ID)
);

-- Incidencias y reglas de notificación

CREATE TABLE IF NOT EXISTS REC_TipoIncidencia (
    ID INT NOT NULL PRIMARY KEY,
    Nombre VARCHAR(50) NOT NULL,
    Descripcion VARCHAR(255) NULL
);

CREATE TABLE IF NOT EXISTS REC_Incidencia (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FechaInicio DATETIME(6) NOT NULL,
    FechaUltimoMensaje DATETIME(6) NULL,
    Contador INT NOT NULL,
    IDTrabajadorFinalizador INT NULL,
    FechaFinalizacion DATETIME(6) NULL,
    Observaciones VARCHAR(500) NULL,
    IDRecurso INT NULL,
    IDTipoIncidencia INT NULL,
    FOREIGN KEY (IDTrabajadorFinalizador) REFERENCES TRA_Trabajador (ID),
    FOREIGN KEY (IDRecurso) REFERENCES REC_Recurso (ID),
    FOREIGN KEY (IDTipoIncidencia) REFERENCES REC_TipoIncidencia (ID)
);

-- Configuracion: XML de las acciones; tipo de recurso o de incidencia null es cualquiera
CREATE TABLE IF NOT EXISTS REC_ReglaNotificacion (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Orden INT NOT NULL,
    IDTipoRecurso INT NULL,
    IDTipoIncidencia INT NULL,
    Configuracion LONGTEXT NULL,
    FOREIGN KEY (IDTipoRecurso) REFERENCES REC_TipoRecurso (ID),
    FOREIGN KEY (IDTipoIncidencia) REFERENCES REC_TipoIncidencia (ID)
);

-- Llamadas tarificadas de cada zona (sin clave ajena: se conservan al eliminar la zona)
CREATE TABLE IF NOT EXISTS TAR_Tarificacion (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    IDZona INT NOT NULL
);

-- Lavandería: color de clasificación de cada zona

CREATE TABLE IF NOT EXISTS LAV_CodigoColor (
    IDZona INT NOT NULL PRIMARY KEY,
    Color INT NOT NULL,
    FOREIGN KEY (IDZona) REFERENCES PLA_Zona (ID) ON DELETE CASCADE
);

-- El código de color de una zona es el color de su tipo de zona
CREATE OR REPLACE VIEW VLAV_ColorZonas AS
    SELECT z.ID AS IDZona, CAST(t.Color AS CHAR) AS CodigoColor
    FROM PLA_Zona z JOIN PLA_TipoZona t ON t.ID = z.IDTipoZona
    WHERE t.Color IS NOT NULL;

-- Filas con los ID fijos que usa el código

-- Servicio de alojamiento
INSERT IGNORE INTO PLA_ServicioPlaza (ID, Nombre) VALUES (-1, 'Alojamiento');
-- Estado con el que empiezan los recursos copiados
INSERT IGNORE INTO REC_TipoEstadoRecurso (ID, Nombre) VALUES (-1, 'Activo');
-- Tipo de la zona centro, que tiene plano
INSERT IGNORE INTO PLA_TipoZona (ID, Nombre, TienePlano, TienePosicionEnPlano) VALUES (-1, 'Centro', TRUE, FALSE);
-- Zona 1, el centro, y la zona virtual -2, primera hija del centro con su mismo plano
INSERT IGNORE INTO PLA_Zona (ID, Nombre, IDTipoZona, IDPadre, Posicion) VALUES (1, 'Centro', -1, NULL, 0);
INSERT IGNORE INTO PLA_Zona (ID, Nombre, IDTipoZona, IDPadre, Posicion) VALUES (-2, 'Zona virtual', -1, 1, 0);
