// Stand-in for the lab's web service AppMobile_WS: makes the one-page PDF report of a completed
// order from its data (patient, médico, dates and result lines).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AppMobileWS
{
    public static class Informe
    {
        static readonly Encoding Latin1 = Encoding.Latin1;

        public static byte[] Pdf(Orden orden, Paciente paciente)
        {
            var lineas = new List<string>
            {
                "Informe de resultados - Orden N° " + orden.NroOrden,
                "Paciente: " + paciente?.Apellido + ", " + paciente?.Nombre + " (DNI " + paciente?.Documento + ")",
                "Médico: " + orden.Medico,
                "Fecha de la orden: " + orden.FechaOrden.ToString("dd/MM/yyyy") + "   Entrega: " + orden.FechaEntrega.ToString("dd/MM/yyyy"),
                ""
            };
            foreach (var r in orden.Resultados)
            {
                lineas.Add(r.Determinacion + ": " + r.Valor + (string.IsNullOrEmpty(r.Referencia) ? "" : "   (ref. " + r.Referencia + ")"));
            }

            var texto = new StringBuilder("BT /F1 11 Tf 50 790 Td 16 TL\n");
            foreach (var linea in lineas)
            {
                texto.Append('(').Append(linea.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
            }
            texto.Append("ET");
            byte[] contenido = Latin1.GetBytes(texto.ToString());

            var objetos = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + contenido.Length + " >>\nstream\n" + Latin1.GetString(contenido) + "\nendstream"
            };

            var pdf = new MemoryStream();
            void Escribir(string s) { var b = Latin1.GetBytes(s); pdf.Write(b, 0, b.Length); }
            Escribir("%PDF-1.4\n");
            var posiciones = new List<long>();
            for (int i = 0; i < objetos.Length; i++)
            {
                posiciones.Add(pdf.Position);
                Escribir((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            Escribir("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (var p in posiciones)
            {
                Escribir(p.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
            }
            Escribir("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }
    }
}
