<%@ Application Inherits="mivolor.MvcApplication" %>
