/*
 * Serves the person register pages. It renders the main view and the partial forms, reads posted
 * form fields into plain values, and hands them to Util, which does all database work. Create,
 * edit and delete are POSTs with an anti-forgery check. Each ends by redirecting to Register,
 * which reloads the full list and renders it with the Table view. The profile and edit partials
 * both load one person by the pPersonID form field.
 */
using System.Web;
using System.Web.Mvc;
using Assistance.Models;
using Assistance.Utility;

namespace Translator.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult FormCreatePerson()
        {
            return PartialView("_Register");
        }

        //Met init------Recibe información del formulario------Crea usuario-------Retorna a Register--------//
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult CreatePerson(FormCollection pFormCollection)
        {
            // The starting true is always overwritten below. Only the exact string "1" gives true;
            // "0", any other text or a missing field all give false.
            bool pBaptism = true;
            // Create reads unprefixed field names, while EditProfile expects the same fields with
            // a p prefix, so the two forms must name their inputs differently.
            var pFirstName = pFormCollection["FirstName"];
            var pLastName = pFormCollection["LastName"];
            var pPhoneNumber = pFormCollection["PhoneNumber"];
            var pAddress = pFormCollection["Address"];
            var pEmail = pFormCollection["Email"];
            var pBaptism_string = pFormCollection["Baptism"];  //Envia 1 o 0
            if (pBaptism_string == "1")
            {
                pBaptism = true;
            }
            else
            {
                pBaptism = false;
            }
            var pPicture = pFormCollection["Picture"];
            var pGender = pFormCollection["Gender"];

            Util.CreatePerson(pFirstName, pLastName, pPhoneNumber, pAddress, pEmail, pBaptism, pGender, pPicture);

            //--Retorna a Register--//
            return RedirectToAction("Register");
        }

        
        [HttpGet] //GET, por ser links
        public ActionResult Register()
        {
            //Obtiene una lista con las personas
            clsPersons lPersons = new clsPersons();
            // The list travels on a clsPersons instance's ListPersons property, so the Table
            // view's model is that wrapper, not the list itself.
            lPersons.ListPersons = Util.GetListPersons();

            return View("Table" , lPersons); //Pasa los valores al modelo, recupera en vista con la notación: @model -NOMBRE-
        }

        public ActionResult PersonProfile(FormCollection pFormCollection)
        {
            var pPersonID = pFormCollection["pPersonID"];
            // Convert.ToInt32 turns a missing field (null) into 0. That matches no row, so the
            // partial gets a blank person. Non-numeric text throws FormatException.
            int lPersonID = System.Convert.ToInt32(pPersonID);
            clsPersons profile = new clsPersons();
            profile = Util.GetProfile(lPersonID);

            return PartialView("_Profile" , profile);
        }

        /// <summary>
        /// Same lookup as PersonProfile; only the partial differs, and it places the person into
        /// the edit form.
        /// </summary>
        public ActionResult GetProfile(FormCollection pFormCollection)
        {
            var pPersonID = pFormCollection["pPersonID"];
            int lPersonID = System.Convert.ToInt32(pPersonID);
            clsPersons profile = new clsPersons();
            profile = Util.GetProfile(lPersonID);

            return PartialView("_Edit", profile);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult EditProfile(FormCollection pFormCollection)
        {
            bool pBaptism = true;
            // Unlike the Convert.ToInt32 calls elsewhere, int.Parse throws ArgumentNullException
            // when the field is missing.
            var pPersonID = int.Parse(pFormCollection["pPersonID"]);
            var pFirstName = pFormCollection["pFirstName"];
            var pLastName = pFormCollection["pLastName"];
            var pPhoneNumber = pFormCollection["pPhoneNumber"];
            var pAddress = pFormCollection["pAddress"];
            var pEmail = pFormCollection["pEmail"];
            var pBaptism_string = pFormCollection["pBaptism"];  //Envia 1 o 0
            if (pBaptism_string == "1")
            {
                pBaptism = true;
            }
            else
            {
                pBaptism = false;
            }
            // An empty pPicture field clears the stored picture; see Util.EditProfile.
            var pPicture = pFormCollection["pPicture"];
            var pGender = pFormCollection["pGender"];

            Util.EditProfile(pPersonID,pFirstName, pLastName, pPhoneNumber, pAddress, pEmail, pBaptism, pGender, pPicture);

            //--Retorna a Register--//
            return RedirectToAction("Register");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteProfile(FormCollection pFormCollection)
        {
            var pPersonID = pFormCollection["pPersonID"];
            // A missing field becomes 0, so the delete removes nothing rather than failing.
            int lPersonID = System.Convert.ToInt32(pPersonID);

            Util.DeleteProfile(lPersonID);
            return RedirectToAction("Register");
        }

    }
}
