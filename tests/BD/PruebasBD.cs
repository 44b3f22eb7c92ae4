using System;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using System.Linq;
using BD;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Capa de datos: BDDataContext y sus entidades sobre MariaDB a través del sustituto de SQL Server
    /// </summary>
    [Collection("BD")]
    public class PruebasBD
    {
        private static PLA_TipoZona NuevoTipo(BDDataContext dc)
        {
            PLA_TipoZona tipo = new PLA_TipoZona { Nombre = "Tipo", TienePlano = true };
            dc.PLA_TipoZonas.InsertOnSubmit(tipo);
            return tipo;
        }

        [Fact]
        public void UnaInsercionObtieneSuIdentidad()
        {
            int id;
            using (BDDataContext dc = new BDDataContext())
            {
                PLA_Zona zona = new PLA_Zona { Nombre = "Planta 1", PLA_TipoZona = NuevoTipo(dc) };
                zona.IDPadrePLA_Zona = dc.PLA_Zonas.First(x => x.ID == 1);
                dc.SubmitChanges();
                id = zona.ID;
                Assert.True(id > 1);
                Assert.Equal(zona.PLA_TipoZona.ID, zona.IDTipoZona);
            }
            using (BDDataContext dc = new BDDataContext())
            {
                PLA_Zona leida = dc.PLA_Zonas.Single(x => x.ID == id);
                Assert.Equal("Planta 1", leida.Nombre);
                Assert.Equal(1, leida.IDPadre);
            }
        }

        [Fact]
        public void UnaReferenciaMueveElHijoEntreLosConjuntosYActualizaLaClave()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                PLA_Zona centro = dc.PLA_Zonas.First(x => x.ID == 1);
                PLA_Zona zonaVirtual = dc.PLA_Zonas.First(x => x.ID == -2);
                PLA_Zona zona = new PLA_Zona { Nombre = "Z", PLA_TipoZona = centro.PLA_TipoZona };

                // Asignar la referencia
                zona.IDPadrePLA_Zona = centro;
                Assert.Contains(zona, centro.PLA_Zona_PLA_Zonas);
                Assert.Equal(1, zona.IDPadre);
                // Cambiarla saca la zona del conjunto anterior
                zona.IDPadrePLA_Zona = zonaVirtual;
                Assert.DoesNotContain(zona, centro.PLA_Zona_PLA_Zonas);
                Assert.Contains(zona, zonaVirtual.PLA_Zona_PLA_Zonas);
                Assert.Equal(-2, zona.IDPadre);
                // Quitarla deja la clave a null
                zona.IDPadrePLA_Zona = null;
                Assert.DoesNotContain(zona, zonaVirtual.PLA_Zona_PLA_Zonas);
                Assert.Null(zona.IDPadre);
                // EntitySet.Add pone la referencia inversa
                centro.PLA_Zona_PLA_Zonas.Add(zona);
                Assert.Same(centro, zona.IDPadrePLA_Zona);
                // Una entidad sin guardar da clave 0
                zona.PAC_Imagen = new PAC_Imagen();
                Assert.Equal(0, zona.IDImagen);
            }
        }

        [Fact]
        public void IsAttachedSoloParaLasEntidadesQueSigueElContexto()
        {
            using (BDDataContext dc = new BDDataContext())
            using (BDDataContext otro = new BDDataContext())
            {
                PLA_TipoZona nuevo = new PLA_TipoZona { Nombre = "Nuevo" };
                Assert.False(dc.IsAttached(nuevo));
                dc.PLA_TipoZonas.InsertOnSubmit(nuevo);
                Assert.True(dc.IsAttached(nuevo));
                Assert.True(dc.IsAttached(dc.PLA_Zonas.First(x => x.ID == 1)));
                Assert.False(dc.IsAttached(otro.PLA_Zonas.First(x => x.ID == 1)));
            }
        }

        [Fact]
        public void LINQToDataTableDaUnaColumnaPorPropiedadYUnaFilaPorElemento()
        {
            var datos = new[]
            {
                new { ID = 1, Icono32 = new Binary(new byte[] { 1, 2 }), Nombre = "a", IDZona = (int?)3 },
                new { ID = 2, Icono32 = (Binary)null, Nombre = (string)null, IDZona = (int?)null },
            };
            DataTable tabla = BDDataContext.LINQToDataTable("Recursos", datos);
            Assert.Equal("Recursos", tabla.TableName);
            Assert.Equal(new[] { "ID", "Icono32", "Nombre", "IDZona" }, tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(int), typeof(byte[]), typeof(string), typeof(int) }, tabla.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(2, tabla.Rows.Count);
            Assert.Equal(new byte[] { 1, 2 }, (byte[])tabla.Rows[0]["Icono32"]);
            Assert.Equal(3, tabla.Rows[0]["IDZona"]);
            Assert.Equal(DBNull.Value, tabla.Rows[1]["Icono32"]);
            Assert.Equal(DBNull.Value, tabla.Rows[1]["IDZona"]);
        }

        [Fact]
        public void LaConfiguracionDeLaZonaGuardaSuArea()
        {
            PLA_Zona zona = new PLA_Zona();
            Assert.Null(zona.LeerConfiguracion());
            zona.EscribirConfiguracion(new PLA_Zona.ConfiguracionZona { Area = new RectangleF(1.5f, 2, 30, 40) });
            Assert.Equal(new RectangleF(1.5f, 2, 30, 40), zona.LeerConfiguracion().Area);
        }

        [Fact]
        public void ElSQLDelModuloSeEjecutaEnMariaDB()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                // Orden de sesión de SQL Server que se acepta sin enviarla
                Assert.Equal(0, dc.ExecuteCommand("SET CONCAT_NULL_YIELDS_NULL ON"));
                dc.ExecuteCommand("INSERT INTO REC_TipoIncidencia (ID, Nombre) VALUES (1, 'Caída')");
                dc.ExecuteCommand("INSERT INTO REC_Incidencia (FechaInicio, Contador, IDTipoIncidencia) VALUES (NOW(), 1, 1)");
                // El listado de incidencias (Accion_ListadoIncidencias), tal cual
                var filas = dc.ExecuteQuery<FilaListado>("SELECT i.ID, i.FechaInicio, i.FechaUltimoMensaje, i.Contador, i.IDTrabajadorFinalizador, i.FechaFinalizacion, i.Observaciones, r.NSerie, ti.ID as IDTipoIncidencia, ti.Nombre, ti.Descripcion, ti.Nombre AS TipoIncidencia, tr.ID AS IDTipoRecurso, tr.Nombre AS NombreTipoRecurso, p.NombreCompleto FROM REC_TipoRecurso tr INNER JOIN REC_Recurso r ON tr.ID = r.IDTipoRecurso RIGHT OUTER JOIN PAC_Persona p RIGHT OUTER JOIN REC_Incidencia i ON p.ID = i.IDTrabajadorFinalizador LEFT OUTER JOIN REC_TipoIncidencia ti ON i.IDTipoIncidencia = ti.ID ON r.ID = i.IDRecurso ").ToList();
                FilaListado fila = filas.Single();
                Assert.Equal("Caída", fila.TipoIncidencia);
                Assert.Null(fila.NSerie);
                // First() lleva TOP (1), que pasa a LIMIT
                Assert.Equal(1, dc.REC_TipoIncidencias.First().ID);
            }
        }

        public class FilaListado
        {
            public int ID { get; set; }
            public string NSerie { get; set; }
            public string TipoIncidencia { get; set; }
            public string NombreCompleto { get; set; }
        }
    }
}
