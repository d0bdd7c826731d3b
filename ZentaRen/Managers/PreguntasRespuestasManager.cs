/*
 * Supplies a fixed list of ten frequently asked questions about laboratory tests, each pairing a
 * question with its answer text, a visibility flag and an arrow image. Every entry starts with its
 * answer hidden and a down-arrow image, which suits a list where the user expands answers one at a
 * time. The list is built once per instance in the constructor and handed out unchanged by GetAll,
 * so any flag toggled on a returned item stays toggled for as long as this manager lives.
 */
using ZentaRen.Models;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZentaRen.Managers
{
    public class PreguntasRespuestasManager
    {
        /// <summary>
        /// There is no access modifier, so the property is private. GetAll is the only way out, and
        /// only the constructor uses the setter.
        /// </summary>
        List<PreguntaRespuesta> PreguntasRespuestas { get; set; }

        /// <summary>
        /// Builds the whole list on each construction and creates fresh ImageSource objects per
        /// entry, so separate managers do not share expansion state. All question and answer text
        /// is Spanish display copy fixed in code.
        /// </summary>
        public PreguntasRespuestasManager()
        {
            // Every entry pairs RespuestaVisible = false with DownArrow.png, so all entries start
            // collapsed, and a new entry should keep that pairing. Two answers contain worked
            // numbers tied to their stated ranges. A last meal at 20:00 before an 8:00 visit is a
            // 12-hour fast, inside the 8 to 12 hours given and under the 14-hour ceiling. Holding
            // urine from 4:00 to 7:00 gives exactly the 3-hour minimum retention. If either range
            // is edited, its example must be edited with it.
            this.PreguntasRespuestas = new List<PreguntaRespuesta>()
            {
                new PreguntaRespuesta(){ Pregunta = "¿Qué se entiende por ayuno?", 
                    Respuesta = "Se entiende por ayuno NO INGERIR alimentos sólidos ni líquidos durante las horas previas a la extracción de sangre. La ingesta también está restringida a chicles caramelos, té, cafe, mate, cigarrillo. Si lo desa, puede beber agua.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Cuántas horas de ayuno debo tener?", 
                    Respuesta = "Para exámenes de rutina entre 8 a 12 horas previas a la extracción de sangre. Para la determinación de triglicéridos, entre 12 a 14 hs. Es decir, si usted piensa concurrir al laboratorio a las 8:00 horas, el día anterior debe realizar su última comida, como mínimo, a las 20:00 horas. No debe realizar ayunos mayores a 14 horas ya que puede conducir a resultados inesperados tales como una disminución de la glúcosa.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Puedo tomar los medicamentos que habitualmente ingiero a la mañana?", 
                    Respuesta = "Sí, salvo algunas excepciones. Por ello es importante que consulte con el laboratorio o con su médico.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿A qué hora es conveniente que me saque sangre?", 
                    Respuesta = "Algunos análisis hormonales requieren que la extracción se realice en determinados días del ciclo (ej. estradiol, progesterona, etc.) y en horarios especiales (ej. cortisol que debe tomarse alrededor de las 8 de la mañana). En general, es recomendable realizar la extracción antes de las 9:30 horas.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿En qué tipo de recipiente debo recolectar la orina para un examen de orina completa?", 
                    Respuesta = "Para este estudio debe utilizar un recipiente estéril, comprado en la farmacia o adquirido en nuestro laboratorio.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Durante la noche me levanto muchas veces a orinar, qué muestra es la que sirve y debo juntar?", 
                    Respuesta = "Para una orina completa es necesario una retención mínima de 3 horas. Por ejemplo si usted se levanta a las 4 de la mañana puede orinar en el inodoro. A partir de ese momento no orine más hasta las 7 de la mañana y ese será la muestra que juntará en el recipiente, previa higiene de los genitales y colocación de tampón vaginal en el caso de las mujeres en edad fértil.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿A qué hora debo llevar la muestra de orina recolectada?", 
                    Respuesta = "Lo antes posible. Dentro de las 2 horas de finalizada la recolección. De no ser posible, mantenga la muestra en heladera, el menor tiempo posible, hasta ser enviada.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Preciso solicitar turno para todos los análisis de laboratorio?", 
                    Respuesta = "Hay muchos análisis en los que si es necesario solicitar turno, por ejemplo exudados vaginales, análisis micológicos, pruebas de tolerancia oral a la glucosa, pruebas de hemostasia, etc. Para evitar concurrir en las condiciones inadecuadas, acérquese al laboratorio el día previo para que nuestro personal le brinde información acerca de cuáles son los requisitos previos para la realización de su estudio.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Consideraciones a tener en cuenta?",
                    Respuesta = "Si está tomando o ha estado tomando durante los últimos diías algún medicamento, por favor, recuerde anotar los nombres y comunicarlo al laboratorio, ya que algunos pueden interferir en los resultados de los análisis. Concurra al laboratorio con ropa cómoda y que no comprima el brazo o antebrazo. Mucha gente, al momento de la toma de sangre, al doblar su camisa o remera sobre su brazo, lo comprimen y puede causar lesiones, incluso hematomas si se ha extraído la muestra y se permanece un tiempo con el brazo comprimido por la ropa. En los últimos años los laboratorios realizan grandes esfuerzos para prevenir los errores vinculados a la etapa previa a la realización de los análisis (etapa preanalítica) y a concientizar a los pacientes y a la comunidad médica respecto de la importancia de respetar las instrucciones.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")},
                new PreguntaRespuesta(){ Pregunta = "¿Cómo accedo a mis resultados online?",
                    Respuesta = "En el momento de la atención en admisión, la secretaria le brindará su usuario y contraseña para acceder a sus resultados a través de nuestra página web o aplicación móvil. Una vez que haya ingresado, la primera vez el sistema le pedirá que modifique su contraseña para su mayor seguridad.",
                    RespuestaVisible = false,
                    ImagenFlecha = ImageSource.FromFile("DownArrow.png")}
            };
        }
        /// <summary>
        /// Returns the private list itself rather than a copy, so a view can flip RespuestaVisible
        /// or swap ImagenFlecha on an item and the change persists. Callers that want a fresh,
        /// fully collapsed list need a new manager.
        /// </summary>
        public List<PreguntaRespuesta> GetAll()
        {
            return PreguntasRespuestas;
        }
        
    }
}
